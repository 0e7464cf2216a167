/*
 * Queues user-data changes for upload to a server and applies data from the server to local
 * PlayerPrefs. Callers record edits through the AddSyncKey methods or DeleteSyncKey, which fill
 * DataNeedSync and KeyNeedDelSync. IsNeedSync reports whether either of those holds anything,
 * while GetAllDataSync builds a full snapshot of every tracked key instead. For data coming down,
 * ForceUseDataFromServer writes a JSON object into local storage, optionally after
 * ClearAllPlayerPrefsKeyWithIgnore has wiped everything except the KeyIgnoreSync keys. The
 * identity getters read the device, user and login values that KeyIgnoreSync keeps out of both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Newtonsoft.Json;

namespace ExternalModules.ServerAPI
{
    public static class UserDataSyncTask
    {
        /// <summary>
        /// Pending uploads keyed by preference name. Adding the same key again overwrites its
        /// value, so only the newest value is sent.
        /// </summary>
        public static Dictionary<string, object> DataNeedSync = new Dictionary<string, object>();
        /// <summary>
        /// Keys waiting for deletion on the server. The add methods remove a key from here, and
        /// DeleteSyncKey removes it from DataNeedSync, so a key is never left in both collections.
        /// </summary>
        public static List<string> KeyNeedDelSync = new List<string>();
        public static List<string> KeyWillSync = new List<string>();
        /// <summary>
        /// Keys that are never queued, never included in GetAllDataSync, and the only keys that
        /// survive ClearAllPlayerPrefsKeyWithIgnore. The type tells that method which getter reads
        /// each one before the wipe.
        /// </summary>
        static Dictionary<string, DATA_TYPE> KeyIgnoreSync = new Dictionary<string, DATA_TYPE>(){
            {"dataName",DATA_TYPE.STRING},
            {"PATH_DATABASE",DATA_TYPE.STRING},
            {"SYNC_USER_ID",DATA_TYPE.INT},
            {"SYNC_LOGIN_TYPE",DATA_TYPE.INT},
            {"SYNC_DEVICE_ID",DATA_TYPE.STRING},
            {"SYNC_USERNAME",DATA_TYPE.STRING},
            {"LIST_KEY_IN_GAME",DATA_TYPE.STRING},
        };
        /// <summary>
        /// Keys that ForceUseDataFromServer always stores as float, even when the JSON holds a
        /// whole number. For example, "Money": 100 arrives as Int64 but is written with SetFloat as
        /// 100f.
        /// </summary>
        static List<string> LIST_KEY_FORCE_FLOAT = new List<string>()
        {
            "Money",
            "TimeCookBurger",
            "TimeCookHotdog",
            "TimeCookCoffee",
            "TimeCookPotato",
            "TimeBurntBurger",
            "TimeBurntHotdog",
            "TimeCookBurger",
            "TimeWalkChar",
            "BBQTimeCookBeer",
            "BBQTimeCookMeat",
            "BBQTimeBurntMeat",
            "BBQTimeCookShirmp",
            "BBQTimeBurntShirmp",
            "BBQTimeCookSoup",
            "TimeCookCoca",
            "TimeCookFish",
            "TimeBurntFish",
            "TimeCookLobster",
            "TimeBurntLobster",
            "TimeCookSoup",
            "TimeCookBittet",
            "TimeBurntBittet",
            "TimeCookDuiga",
            "TimeBurntDuiga",
            "TimeCookSoupSH",
            "DELTA_SPEED_CHARACTER_BURGER",
            "DELTA_CUSTOMER_PATIENCE_BURGER",
            "DELTA_TIPS_BURGER",
        };

        public static void AddSyncKeyInt(string key, int value)
        {
            if (KeyIgnoreSync.ContainsKey(key)) //ignore key nay vi da dc sync roi
                return;
            if (KeyNeedDelSync.Contains(key)) //key nay se dc add qua data sync nen ko move di nua
                KeyNeedDelSync.Remove(key);

            // Insert or overwrite: calling this with 5 and then with 7 leaves only 7 queued.
            if (DataNeedSync.ContainsKey(key))
                DataNeedSync[key] = value;
            else
                DataNeedSync.Add(key, value);
        }

        /// <summary>
        /// Same flow as AddSyncKeyInt, with the value boxed as a float.
        /// </summary>
        public static void AddSyncKeyFloat(string key, float value)
        {
            if (KeyIgnoreSync.ContainsKey(key)) //ignore key nay vi da dc sync roi
                return;
            if (KeyNeedDelSync.Contains(key)) //key nay se dc add qua data sync nen ko move di nua
                KeyNeedDelSync.Remove(key);

            if (DataNeedSync.ContainsKey(key))
                DataNeedSync[key] = value;
            else
                DataNeedSync.Add(key, value);
        }

        /// <summary>
        /// Same flow, with a string value.
        /// </summary>
        public static void AddSyncKeyString(string key, string value)
        {
            if (KeyIgnoreSync.ContainsKey(key)) //ignore key nay vi da dc sync roi
                return;
            if (KeyNeedDelSync.Contains(key)) //key nay se dc add qua data sync nen ko move di nua
                KeyNeedDelSync.Remove(key);

            if (DataNeedSync.ContainsKey(key))
                DataNeedSync[key] = value;
            else
                DataNeedSync.Add(key, value);
        }

        /// <summary>
        /// Moves a key from the upload queue to the delete queue.
        /// </summary>
        public static void DeleteSyncKey(string key)
        {
            // The key always joins KeyNeedDelSync, even when it was never queued for upload, but
            // only once however often this is called.
            if (DataNeedSync.ContainsKey(key))
                DataNeedSync.Remove(key);
            if (!KeyNeedDelSync.Contains(key))
                KeyNeedDelSync.Add(key);
        }

        /// <summary>
        /// Falls back to the device ID when no user name is stored, which may generate one through
        /// CreateNewDeviceID.
        /// </summary>
        public static string GetUserName()
        {
            if (!PlayerPrefs.HasKey("SYNC_USERNAME"))
                return GetDeviceID();
            return PlayerPrefs.GetString("SYNC_USERNAME");
        }
        public static string GetUserNameCloud()
        {
            return PlayerPrefs.GetString("USERNAME_CLOUD", "");
        }
        /// <summary>
        /// Returns "0" when no login type is stored, otherwise the stored int as text.
        /// </summary>
        public static string GetLoginType()
        {
            if (!PlayerPrefs.HasKey("SYNC_LOGIN_TYPE"))
                return "0";
            return PlayerPrefs.GetInt("SYNC_LOGIN_TYPE").ToString();
        }

        /// <summary>
        /// A stored SYNC_DEVICE_ID always wins; an ID is built only when none is stored.
        /// </summary>
        public static string GetDeviceID()
        {
            if (PlayerPrefs.HasKey("SYNC_DEVICE_ID"))
                return PlayerPrefs.GetString("SYNC_DEVICE_ID");
            return CreateNewDeviceID();
        }
        public static string CreateNewDeviceID()
        {
            string deviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
            // The system identifier is used unless it is blank or one of the listed literal
            // values. In that case the ID becomes the OS type followed by a new GUID, and it is
            // stored so later GetDeviceID calls return it. A usable system identifier is returned
            // without being stored.
            if (string.IsNullOrWhiteSpace(deviceId) || deviceId == "Default" || deviceId == "=" || deviceId == "AndroidDefault")
            {
                deviceId = GameSetting.GetOSType() + System.Guid.NewGuid().ToString();
                UserDataUtils.SetString("SYNC_DEVICE_ID", deviceId);
            }
            return deviceId;
        }

        /// <summary>
        /// PlayerPrefs.GetInt returns 0 for a missing key, so an unset user ID comes back as "0".
        /// </summary>
        public static string GetUserID()
        {
            return (PlayerPrefs.GetInt("SYNC_USER_ID").ToString());
        }

        /// <summary>
        /// A clearAllOldData of 1 first wipes local data except the KeyIgnoreSync keys. Any other
        /// value lays the server values over what is already stored and leaves keys the server
        /// omits untouched.
        /// </summary>
        public static void ForceUseDataFromServer(string data, int clearAllOldData)
        {
            Debug.Log("ForceUseDataFromServer start ");
            if (clearAllOldData == 1)
            {
                ClearAllPlayerPrefsKeyWithIgnore();
            }

            // Json.NET boxes JSON integers as Int64 and decimals as Double, and the branches below
            // use that to pick the storage type. A body that deserializes to null writes nothing.
            Dictionary<string, object> dicData = JsonConvert.DeserializeObject<Dictionary<string, object>>(data);
            if (dicData != null)
            {



                foreach (var item in dicData.Keys)
                {
                    Debug.Log("key " + item + " type " + dicData[item].GetType() + " value : " + dicData[item]);
                    // Integers go through int.Parse, so a value outside the int range throws and
                    // ends the loop with the earlier keys already written.
                    if ((dicData[item] is System.Int64) && !LIST_KEY_FORCE_FLOAT.Contains(item))
                    {
                        Debug.Log("SetInt " + item + " : " + dicData[item]);
                        UserDataUtils.SetInt(item, int.Parse(dicData[item].ToString()));
                    }
                    else if ((dicData[item] is System.Double) || (LIST_KEY_FORCE_FLOAT.Contains(item)))
                    {
                        Debug.Log("set float " + item + " : " + dicData[item]);
                        // A forced-float key holding an Int64, such as 100, also arrives here and
                        // is stored as 100f.
                        UserDataUtils.SetFloat(item, float.Parse(dicData[item].ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
                    }
                    else
                    {
                        // Strings and every other JSON value, such as booleans or nested objects,
                        // are stored as their ToString text.
                        Debug.Log("set String " + item + " : " + dicData[item]);
                        UserDataUtils.SetString(item, dicData[item].ToString());
                    }
                }
            }
            Debug.Log("ForceUseDataFromServer finished ");
        }

        /// <summary>
        /// Snapshots the KeyIgnoreSync values, wipes all PlayerPrefs, then writes the snapshot
        /// back. The reads must come before DeleteAll, or there would be nothing left to restore.
        /// </summary>
        static void ClearAllPlayerPrefsKeyWithIgnore()
        {
            Dictionary<string, object> dicData = new Dictionary<string, object>();
            foreach (var key in KeyIgnoreSync.Keys)
            {
                // A missing key stays missing: an empty SYNC_DEVICE_ID or SYNC_USERNAME would
                // replace the device's identity in every later request.
                if (!PlayerPrefs.HasKey(key))
                    continue;
                var type = KeyIgnoreSync[key];
                switch (type)
                {
                    case DATA_TYPE.INT:
                        dicData.Add(key, PlayerPrefs.GetInt(key));
                        break;
                    case DATA_TYPE.FLOAT:
                        dicData.Add(key, PlayerPrefs.GetFloat(key));
                        break;
                    case DATA_TYPE.STRING:
                        dicData.Add(key, PlayerPrefs.GetString(key));
                        break;
                }
            }
            PlayerPrefs.DeleteAll();

            foreach (var item in dicData.Keys)
            {
                Debug.Log("key " + item + " type " + dicData[item].GetType() + " value : " + dicData[item]);
                // The boxed types come from the switch above, so int keys are restored with SetInt
                // and string keys with SetString. None of the ignore keys is in
                // LIST_KEY_FORCE_FLOAT.
                if ((dicData[item] is int) && !LIST_KEY_FORCE_FLOAT.Contains(item))
                {
                    UserDataUtils.SetInt(item, (int)(dicData[item]));
                }
                else if ((dicData[item] is float) || (LIST_KEY_FORCE_FLOAT.Contains(item)))
                {
                    UserDataUtils.SetFloat(item, (float)(dicData[item]));
                }
                else
                {
                    UserDataUtils.SetString(item, (string)(dicData[item]));
                }
            }
        }

        /// <summary>
        /// True while any upload or any delete is pending.
        /// </summary>
        public static bool IsNeedSync()
        {
            return KeyNeedDelSync.Count + DataNeedSync.Count > 0;
        }

        /// <summary>
        /// Returns every key in LIST_KEY_IN_GAME rather than only the queued changes. KeyIgnoreSync
        /// keys are skipped, and each value is read with the getter matching its recorded type.
        /// ReloadListKey runs before the list is iterated.
        /// </summary>
        public static Dictionary<string, object> GetAllDataSync()
        {
            Debug.Log("GetAllDataSync()");
            UserDataUtils.ReloadListKey();
            Dictionary<string, object> dataSync = new Dictionary<string, object>();

            foreach (var key in UserDataUtils.LIST_KEY_IN_GAME.Keys)
            {
                if (KeyIgnoreSync.ContainsKey(key))
                {
                    continue;
                }
                DATA_TYPE type = UserDataUtils.LIST_KEY_IN_GAME[key];
                // A type outside these three cases adds nothing for that key.
                switch (type)
                {

                    case DATA_TYPE.INT:
                        dataSync.Add(key, PlayerPrefs.GetInt(key));
                        break;
                    case DATA_TYPE.FLOAT:
                        dataSync.Add(key, PlayerPrefs.GetFloat(key));
                        break;
                    case DATA_TYPE.STRING:
                        dataSync.Add(key, PlayerPrefs.GetString(key));
                        break;
                }
            }
            return dataSync;

        }
    }
}

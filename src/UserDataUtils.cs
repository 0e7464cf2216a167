/*
 * Wraps PlayerPrefs writes so that each set or delete is also queued with UserDataSyncTask and
 * recorded in a registry of keys and their types. The registry is LIST_KEY_IN_GAME in memory and
 * JSON under a PlayerPrefs key of the same name. ReloadListKey must run before the first add or
 * remove, or the dictionary starts empty and the next write replaces the stored JSON with only the
 * new keys. Reads go straight to PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using ExternalModules.ServerAPI;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class UserDataUtils
{
    public static Dictionary<string, DATA_TYPE> LIST_KEY_IN_GAME = new Dictionary<string, DATA_TYPE>();
    public static void ReloadListKey()
    {
        
        try
        {
            if (!PlayerPrefs.HasKey("LIST_KEY_IN_GAME"))
            {
                // Seeding an empty JSON object makes the first deserialize yield an empty
                // dictionary.
                PlayerPrefs.SetString("LIST_KEY_IN_GAME", "{}");
            }
            LIST_KEY_IN_GAME = JsonConvert.DeserializeObject<Dictionary<string, DATA_TYPE>>(PlayerPrefs.GetString("LIST_KEY_IN_GAME", "{}"));
            
        }
        catch (Exception e)
        {
            // On a parse failure the exception is logged and the previous in-memory dictionary
            // stays in place.
            Debug.LogException(e);
        }

    }

    public static void AddKeyToList(string key, DATA_TYPE type)
    {
        // The first type recorded for a key wins. Example: SetInt("coins") then SetString("coins")
        // keeps INT in the registry while both values are queued for sync.
        if (!LIST_KEY_IN_GAME.ContainsKey(key))
        {
            LIST_KEY_IN_GAME.Add(key, type);
            PlayerPrefs.SetString("LIST_KEY_IN_GAME", JsonConvert.SerializeObject(LIST_KEY_IN_GAME));
        }
    }

    public static void RemoveKeyFromList(string key)
    {
        if (LIST_KEY_IN_GAME.ContainsKey(key))
        {
             LIST_KEY_IN_GAME.Remove(key);
             PlayerPrefs.SetString("LIST_KEY_IN_GAME", JsonConvert.SerializeObject(LIST_KEY_IN_GAME));
        }
    }
    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        // The value goes to PlayerPrefs first and is then queued for the next upload; the same
        // order holds for float and string.
        UserDataSyncTask.AddSyncKeyInt(key, value);
        AddKeyToList(key, DATA_TYPE.INT);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        UserDataSyncTask.AddSyncKeyFloat(key, value);
        AddKeyToList(key, DATA_TYPE.FLOAT);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        UserDataSyncTask.AddSyncKeyString(key, value);
        AddKeyToList(key, DATA_TYPE.STRING);
    }

    public static bool ContainsKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void DeleteKey(string key)
    {
        // The removal is also queued for sync, so the server can drop the key too.
        PlayerPrefs.DeleteKey(key);
        UserDataSyncTask.DeleteSyncKey(key);
        RemoveKeyFromList(key);
    }
}

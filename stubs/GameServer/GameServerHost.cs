// Stand-in of the game's servers, all on one HttpListener at http://127.0.0.1:<port>/, routed by path:
// /api2/... the game server's cloud save (UserDataSyncBehavior), /api/... the legacy profile api
// (APIConfig), /bundles/<name> the downloads host, any other path the sheet
// service that holds the gift codes (CloudConnectorCore). State is kept in memory and in a JSON file.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public static class GameServerHost
    {
        class SyncUser
        {
            public int user_id;
            public int login_type;
            public string username;
            public string device_id;
            public string last_sync_time = "0";
            public JObject data = new JObject();
        }

        class LegacyUser
        {
            public string username;
            public string fullname = "";
            public string avatar_url = "";
            public string device_id = "";
            public string push_key = "";
            public bool stored;
            public int gem;
            public int coin;
            public int heart;
            public int max_level;
            public string heart_time_bar = "";
            public string level_star = "[]";
            public string items = "{}";
            public string chars = "[]";
            public string upgrade_list = "{}";
            public string last_client_info = "";
            public string time_last_updated = "";
        }

        class ServerState
        {
            public int next_user_id = 1;
            public List<SyncUser> users = new List<SyncUser>();
            public List<LegacyUser> legacy_users = new List<LegacyUser>();
            public Dictionary<string, int> gift_code_states = new Dictionary<string, int>();
            // The PlayerData sheet: one row a search value (the subscriber's e-mail), its fields.
            public Dictionary<string, Dictionary<string, string>> player_data = new Dictionary<string, Dictionary<string, string>>();
        }

        class GiftCode
        {
            public string code;
            public int amountCoin;
            public int amountGem;
            public int state;
            public string deviceID;
        }

        class Reply
        {
            public int status = 200;
            public string contentType = "application/json";
            public byte[] body;
        }

        // Stored values stay as the client sent them: no date parsing of strings.
        static readonly JsonSerializerSettings rawJson = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        static readonly object gate = new object();
        static HttpListener listener;
        static Thread loop;
        static ServerState state;
        static List<GiftCode> giftCodes;
        static string dataPath;
        static string passPhrase;

        public static void Start(int port, string dataFile, string giftCodesFile)
        {
            Stop();
            dataPath = Path.GetFullPath(dataFile);
            passPhrase = Environment.GetEnvironmentVariable("GAME_SERVER_PASSPHRASE") ?? "YOUR_PASS_PHRASE";
            state = File.Exists(dataPath) ? JsonConvert.DeserializeObject<ServerState>(File.ReadAllText(dataPath), rawJson) : null;
            if (state == null)
            {
                state = new ServerState();
            }
            giftCodes = new List<GiftCode>();
            if (giftCodesFile != null && File.Exists(giftCodesFile))
            {
                giftCodes = JsonConvert.DeserializeObject<List<GiftCode>>(File.ReadAllText(giftCodesFile)) ?? giftCodes;
            }
            else
            {
                Console.WriteLine("GameServer: no gift-code file at " + giftCodesFile);
            }

            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            HttpListener own = listener;
            loop = new Thread(() => Listen(own));
            loop.IsBackground = true;
            loop.Start();
        }

        public static void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Stop();
            listener.Close();
            loop.Join();
            listener = null;
            loop = null;
        }

        static void Listen(HttpListener own)
        {
            while (own.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = own.GetContext();
                }
                catch (Exception)
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        static void Serve(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                NameValueCollection form = ReadForm(context.Request);
                lock (gate)
                {
                    reply = Route(context.Request.Url.AbsolutePath, form);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: " + e.Message);
                reply = Json(Envelope(1, new JObject()));
                reply.status = 500;
            }
            try
            {
                context.Response.StatusCode = reply.status;
                context.Response.ContentType = reply.contentType;
                context.Response.ContentLength64 = reply.body.Length;
                context.Response.OutputStream.Write(reply.body, 0, reply.body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            NameValueCollection form = new NameValueCollection();
            form.Add(HttpUtility.ParseQueryString(request.Url.Query));
            if (request.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    form.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
                }
            }
            return form;
        }

        static Reply Route(string path, NameValueCollection f)
        {
            switch (path)
            {
                case "/api2/user_login_by_device_id":
                    return Json(Login(f, 0));
                case "/api2/user_login_by_cloud_username":
                    return Json(Login(f, 1));
                case "/api2/user_sync_data":
                    return Json(SyncData(f, false));
                case "/api2/user_force_sync_data":
                    return Json(SyncData(f, true));
                case "/api/login_and_get_data":
                    return Json(LegacyLogin(f));
                case "/api/force_set_user_info_sync":
                case "/api/force_set_user_info_sync_basic":
                    return Json(LegacyForceSet(f));
                case "/api/submit_key_push":
                    return Json(LegacySubmitKeyPush(f));
            }
            if (path.StartsWith("/bundles/"))
            {
                return Download(new byte[0]);
            }
            if (path.StartsWith("/api/") || path.StartsWith("/api2/"))
            {
                Reply missing = Json(new JObject { { "status", 1 }, { "message", "Unknown api" } });
                missing.status = 404;
                return missing;
            }
            return Sheet(f);
        }

        // api2: the answer is {"status":..,"data":"<JSON text>"}; the client parses data a second time.
        static JObject Login(NameValueCollection f, int loginType)
        {
            string username = f["username"] ?? "";
            string deviceId = f["device_id"] ?? "";
            if (username == "")
            {
                return Envelope(1, new JObject { { "need_create_new_device", 0 } });
            }
            // The account: the user id the client logged in as before (its other devices too), else its name.
            int userId;
            int.TryParse(f["user_id"], out userId);
            SyncUser user = state.users.Find(u => userId != 0 && u.user_id == userId) ?? state.users.Find(u => u.login_type == loginType && u.username == username);
            if (user == null)
            {
                user = new SyncUser { user_id = state.next_user_id++, login_type = loginType, username = username, device_id = deviceId };
                state.users.Add(user);
                Save();
                return Envelope(0, new JObject { { "user_id", user.user_id }, { "first_login", 1 }, { "need_force_sync", 1 } });
            }
            JObject data = new JObject { { "user_id", user.user_id }, { "first_login", 0 }, { "need_force_sync", 0 } };
            Choice(user, f, data);
            return Envelope(0, data);
        }

        // Another device saved data the client has not seen: the player chooses which to keep.
        static bool Choice(SyncUser user, NameValueCollection f, JObject data)
        {
            if (user.data.Count > 0 && user.device_id != f["device_id"] && TimeValue(user.last_sync_time) > TimeValue(f["sync_last_time"]))
            {
                data["show_choice_popup"] = 1;
                data["old_data"] = user.data.ToString(Formatting.None);
                data["sync_last_time"] = user.last_sync_time;
                data["is_delete_old"] = 1;
                return true;
            }
            return false;
        }

        static JObject SyncData(NameValueCollection f, bool replace)
        {
            int userId;
            int.TryParse(f["user_id"], out userId);
            SyncUser user = state.users.Find(u => u.user_id == userId);
            if (userId == 0 || user == null)
            {
                return Envelope(1, new JObject { { "need_relogin", 1 } });
            }
            JObject choice = new JObject();
            if (!replace && Choice(user, f, choice))
            {
                return Envelope(1, choice);
            }
            JObject sync = string.IsNullOrEmpty(f["data_sync"]) ? new JObject() : JsonConvert.DeserializeObject<JObject>(f["data_sync"], rawJson);
            if (replace)
            {
                user.data = sync;
            }
            else
            {
                foreach (JProperty item in sync.Properties())
                {
                    user.data[item.Name] = item.Value;
                }
                if (!string.IsNullOrEmpty(f["key_remove"]))
                {
                    foreach (JToken key in JsonConvert.DeserializeObject<JArray>(f["key_remove"], rawJson))
                    {
                        user.data.Remove((string)key);
                    }
                }
            }
            user.device_id = f["device_id"] ?? user.device_id;
            user.last_sync_time = DateTime.Now.ToString("yyyyMMddHHmmss");
            Save();
            return Envelope(0, new JObject { { "sync_last_time", user.last_sync_time } });
        }

        // Legacy api: data is a plain object here, and items, chars, level_star, upgrade_list are JSON text.
        static JObject LegacyLogin(NameValueCollection f)
        {
            string username = f["username"] ?? "";
            if (username == "")
            {
                return new JObject { { "status", 1 }, { "message", "Missing username" } };
            }
            LegacyUser user = FindLegacyUser(username);
            user.fullname = f["fullname"] ?? user.fullname;
            user.avatar_url = f["avatar_url"] ?? user.avatar_url;
            user.device_id = f["device_id"] ?? user.device_id;
            Save();
            if (!user.stored)
            {
                return new JObject { { "status", 0 }, { "data", new JObject { { "is_first_login", 1 } } } };
            }
            JObject data = new JObject
            {
                { "is_first_login", 0 },
                { "heart", user.heart },
                { "gem", user.gem },
                { "coin", user.coin },
                { "max_level", user.max_level },
                { "curr_level", user.max_level },
                { "type_user", "" },
                { "email", "" },
                { "birthday", "" },
                { "address", "" },
                { "last_client_info", user.last_client_info },
                { "time_last_updated", user.time_last_updated },
                { "items", user.items },
                { "chars", user.chars },
                { "level_star", user.level_star },
                { "fullname", user.fullname },
                { "avatar_url", user.avatar_url },
                { "heart_time_bar", user.heart_time_bar },
                { "upgrade_list", user.upgrade_list }
            };
            return new JObject { { "status", 0 }, { "data", data } };
        }

        static JObject LegacyForceSet(NameValueCollection f)
        {
            string username = f["username"] ?? "";
            string expected = Md5(username + f["gem"] + f["coin"] + f["heart"] + passPhrase);
            if (username == "" || !string.Equals(expected, f["sign"], StringComparison.OrdinalIgnoreCase))
            {
                return new JObject { { "status", 1 }, { "message", "Invalid sign" } };
            }
            LegacyUser user = FindLegacyUser(username);
            int.TryParse(f["gem"], out user.gem);
            int.TryParse(f["coin"], out user.coin);
            int.TryParse(f["heart"], out user.heart);
            int.TryParse(f["max_level"], out user.max_level);
            user.heart_time_bar = f["heart_time_bar"] ?? user.heart_time_bar;
            user.level_star = f["level_star"] ?? user.level_star;
            user.items = f["items"] ?? user.items;
            user.chars = f["chars"] ?? user.chars;
            user.upgrade_list = f["upgrade_list"] ?? user.upgrade_list;
            user.device_id = f["device_id"] ?? user.device_id;
            user.last_client_info = f["os"] ?? user.last_client_info;
            user.time_last_updated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            user.stored = true;
            Save();
            return new JObject { { "status", 0 } };
        }

        static JObject LegacySubmitKeyPush(NameValueCollection f)
        {
            string username = f["username"] ?? "";
            if (username == "")
            {
                return new JObject { { "status", 1 }, { "message", "Missing username" } };
            }
            FindLegacyUser(username).push_key = f["new_key"] ?? "";
            Save();
            return new JObject { { "status", 0 } };
        }

        static LegacyUser FindLegacyUser(string username)
        {
            LegacyUser user = state.legacy_users.Find(u => u.username == username);
            if (user == null)
            {
                user = new LegacyUser { username = username };
                state.legacy_users.Add(user);
            }
            return user;
        }

        // Sheet service: getObjects answers "OBJ_DATA\n<type>_ENDTYPE\n<JSON array of rows>",
        // updateObjects answers "OBJ_UPT_OK". Lookups answer from the GiftCode sheet; a code's state and the PlayerData rows live in the state file.
        static Reply Sheet(NameValueCollection f)
        {
            string action = f["action"] ?? "";
            string type = f["type"] ?? "";
            if (action == "getObjects")
            {
                string field = f["search"] ?? "";
                string value = f[field] ?? f["value"];
                JArray rows = new JArray();
                if (type == "GiftCode")
                {
                    foreach (GiftCode row in giftCodes)
                    {
                        if (GiftCodeField(row, field) == value)
                        {
                            rows.Add(new JObject
                            {
                                { "code", row.code },
                                { "amountCoin", row.amountCoin },
                                { "amountGem", row.amountGem },
                                { "state", GiftCodeState(row) },
                                { "deviceID", row.deviceID }
                            });
                        }
                    }
                }
                return Text("OBJ_DATA\n" + type + "_ENDTYPE\n" + rows.ToString(Formatting.None));
            }
            if (action == "updateObjects")
            {
                if (type == "GiftCode" && f["updtField"] == "state")
                {
                    int value;
                    int.TryParse(f["updtValue"], out value);
                    foreach (GiftCode row in giftCodes)
                    {
                        if (GiftCodeField(row, f["searchField"]) == f["searchValue"])
                        {
                            state.gift_code_states[row.code] = value;
                        }
                    }
                    Save();
                }
                if (type == "PlayerData")
                {
                    string row = f["searchValue"] ?? "";
                    if (!state.player_data.ContainsKey(row))
                    {
                        state.player_data[row] = new Dictionary<string, string>();
                    }
                    state.player_data[row][f["updtField"] ?? ""] = f["updtValue"] ?? "";
                    Save();
                }
                return Text("OBJ_UPT_OK");
            }
            Reply reply = Text("ERROR: unknown action " + action);
            reply.status = 400;
            return reply;
        }

        static string GiftCodeField(GiftCode row, string field)
        {
            if (field == "code")
            {
                return row.code;
            }
            if (field == "deviceID")
            {
                return row.deviceID;
            }
            return null;
        }

        static int GiftCodeState(GiftCode row)
        {
            int value;
            return state.gift_code_states.TryGetValue(row.code, out value) ? value : row.state;
        }

        static JObject Envelope(int status, JObject data)
        {
            return new JObject { { "status", status }, { "data", data.ToString(Formatting.None) } };
        }

        static long TimeValue(string time)
        {
            long value;
            return long.TryParse(time, out value) ? value : 0;
        }

        static string Md5(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }

        static void Save()
        {
            string folder = Path.GetDirectoryName(dataPath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllText(dataPath + ".tmp", JsonConvert.SerializeObject(state, Formatting.Indented));
            File.Move(dataPath + ".tmp", dataPath, true);
        }

        static Reply Json(JObject answer)
        {
            return new Reply { body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None)) };
        }

        static Reply Text(string answer)
        {
            return new Reply { contentType = "text/plain; charset=utf-8", body = Encoding.UTF8.GetBytes(answer) };
        }

        static Reply Download(byte[] file)
        {
            return new Reply { contentType = "application/octet-stream", body = file };
        }
    }
}

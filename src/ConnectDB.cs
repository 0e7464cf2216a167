/*
 * Opens a SQLite connection to the database file whose path is kept in PlayerPrefs, and reads the
 * four combo packs into GameSetting. Connect calls InitSqlite first, so the native library
 * resolver is registered before any connection exists. It then closes whatever the shared _conn
 * still holds and opens a new connection. LoadInfoCombo runs one parameterised query per pack id
 * and copies eleven columns of each row into an array. SetCombo writes that array into the
 * matching GameSetting fields, and LoadInfoCombo closes _conn when it is done.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Shared connection to the game's database. Every caller opens it with Connect() and closes it
/// itself after its query, so Connect() makes a new open connection each time.
/// </summary>
public static class ConnectDB
{
    /// <summary>
    /// Static state shared by every caller: each Connect replaces it, and callers query and close
    /// whichever connection it holds last.
    /// </summary>
    public static SqliteConnection _conn;

    /// <summary>
    /// The flag keeps the resolver from being registered twice, which SetDllImportResolver rejects
    /// with an exception; handleSqlite caches the loaded library so later lookups reuse it.
    /// </summary>
    static bool isInitSqlite;
    static IntPtr handleSqlite;

    public static void Connect()
    {
        InitSqlite();
        // A reader that threw leaves the last connection open.
        if (_conn != null && _conn.State != ConnectionState.Closed)
        {
            _conn.Close();
        }
        // The connection string is the databasePath prefix followed by the file path from
        // GetPathDatabase.
        _conn = new SqliteConnection(GameConstan.databasePath + GetPathDatabase());
        _conn.Open();
    }

    /// <summary>
    /// The file the loading scene put in persistentDataPath. The path is built again when the
    /// stored key is gone (PlayerPrefs.DeleteAll).
    /// </summary>
    public static string GetPathDatabase()
    {
        string path = PlayerPrefs.GetString(GameConstan.PATH_DATABASE, "");
        if (string.IsNullOrEmpty(path))
        {
            path = Application.persistentDataPath + "/" + GameConstan.dataName;
            // Storing the rebuilt path means the next call reads it back instead of building it
            // again.
            PlayerPrefs.SetString(GameConstan.PATH_DATABASE, path);
        }
        return path;
    }

    /// <summary>
    /// Combo packs 1..4 shown by ComboIAP and GroupRewardIAP.
    /// </summary>
    public static void LoadInfoCombo()
    {
        Connect();
        // One command serves all four ids; its parameters are cleared each turn, because a second
        // AddWithValue would add another @id instead of replacing it.
        SqliteCommand _cmd = new SqliteCommand("select * from ComboPack where ID=@id", _conn);
        for (int id = 1; id <= 4; id++)
        {
            _cmd.Parameters.Clear();
            _cmd.Parameters.AddWithValue("@id", id);
            SqliteDataReader _reader = _cmd.ExecuteReader();
            // With no row for an id, that pack's GameSetting values stay as they were; with
            // several rows, the last one read wins.
            while (_reader.Read())
            {
                // Column 0 is skipped, so boost[0] is column 1 and boost[10], which becomes
                // BoostX, is column 11.
                int[] boost = new int[11];
                for (int i = 0; i < boost.Length; i++)
                {
                    boost[i] = _reader.GetInt32(i + 1);
                }
                SetCombo(id, boost);
            }
            _reader.Close();
        }
        _conn.Close();
    }

    static void SetCombo(int id, int[] boost)
    {
        // Ids outside 1..4 match no case and change nothing.
        switch (id)
        {
            case 1:
                GameSetting.Cb1_Boost1 = boost[0];
                GameSetting.Cb1_Boost2 = boost[1];
                GameSetting.Cb1_Boost3 = boost[2];
                GameSetting.Cb1_Boost4 = boost[3];
                GameSetting.Cb1_Boost5 = boost[4];
                GameSetting.Cb1_Boost6 = boost[5];
                GameSetting.Cb1_Boost7 = boost[6];
                GameSetting.Cb1_Boost8 = boost[7];
                GameSetting.Cb1_Boost9 = boost[8];
                GameSetting.Cb1_Boost10 = boost[9];
                GameSetting.Cb1_BoostX = boost[10];
                break;
            case 2:
                GameSetting.Cb2_Boost1 = boost[0];
                GameSetting.Cb2_Boost2 = boost[1];
                GameSetting.Cb2_Boost3 = boost[2];
                GameSetting.Cb2_Boost4 = boost[3];
                GameSetting.Cb2_Boost5 = boost[4];
                GameSetting.Cb2_Boost6 = boost[5];
                GameSetting.Cb2_Boost7 = boost[6];
                GameSetting.Cb2_Boost8 = boost[7];
                GameSetting.Cb2_Boost9 = boost[8];
                GameSetting.Cb2_Boost10 = boost[9];
                GameSetting.Cb2_BoostX = boost[10];
                break;
            case 3:
                GameSetting.Cb3_Boost1 = boost[0];
                GameSetting.Cb3_Boost2 = boost[1];
                GameSetting.Cb3_Boost3 = boost[2];
                GameSetting.Cb3_Boost4 = boost[3];
                GameSetting.Cb3_Boost5 = boost[4];
                GameSetting.Cb3_Boost6 = boost[5];
                GameSetting.Cb3_Boost7 = boost[6];
                GameSetting.Cb3_Boost8 = boost[7];
                GameSetting.Cb3_Boost9 = boost[8];
                GameSetting.Cb3_Boost10 = boost[9];
                GameSetting.Cb3_BoostX = boost[10];
                break;
            case 4:
                GameSetting.Cb4_Boost1 = boost[0];
                GameSetting.Cb4_Boost2 = boost[1];
                GameSetting.Cb4_Boost3 = boost[2];
                GameSetting.Cb4_Boost4 = boost[3];
                GameSetting.Cb4_Boost5 = boost[4];
                GameSetting.Cb4_Boost6 = boost[5];
                GameSetting.Cb4_Boost7 = boost[6];
                GameSetting.Cb4_Boost8 = boost[7];
                GameSetting.Cb4_Boost9 = boost[8];
                GameSetting.Cb4_Boost10 = boost[9];
                GameSetting.Cb4_BoostX = boost[10];
                break;
        }
    }

    /// <summary>
    /// Mono.Data.Sqlite imports "sqlite3"; Debian's runtime package ships it as libsqlite3.so.0
    /// only, so that name is mapped once for the assembly.
    /// </summary>
    public static void InitSqlite()
    {
        if (isInitSqlite)
            return;
        isInitSqlite = true;
        // Returning IntPtr.Zero for any other name hands it back to the runtime's default lookup.
        NativeLibrary.SetDllImportResolver(typeof(SqliteConnection).Assembly, (name, assembly, searchPath) =>
        {
            if (name != "sqlite3")
                return IntPtr.Zero;
            // TryLoad tries libsqlite3.so.0 first, then the requested name on the normal search
            // path; if both fail, handleSqlite stays zero and the next lookup tries again.
            if (handleSqlite == IntPtr.Zero && !NativeLibrary.TryLoad("libsqlite3.so.0", out handleSqlite))
                NativeLibrary.TryLoad(name, assembly, searchPath, out handleSqlite);
            return handleSqlite;
        });
    }
}

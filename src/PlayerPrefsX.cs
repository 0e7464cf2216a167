/*
 * Static helpers around PlayerPrefs that store bools as 1 or 0 and Int64 values as decimal
 * strings. Writes go through UserDataUtils, while reads come straight from PlayerPrefs.
 */
using System;
using UnityEngine;

public class PlayerPrefsX
{

    #region bools

    public static void SetBool(string name, bool booleanValue)
    {
        UserDataUtils.SetInt(name, booleanValue ? 1 : 0);
    }


    public static bool GetBool(string name)
    {
        // A missing key reads as 0, so it returns false, as does any stored value other than 1.
        if (PlayerPrefs.GetInt(name) == 1)
        {
            return true;
        }

        return false;
    }


    public static bool GetBool(string name, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(name))
        {
            // The default applies only when the key is absent; a stored 0 still returns false even
            // with a true default.
            return GetBool(name);
        }

        return defaultValue;
    }
    #endregion bools


    public static void SetInt64(string name, Int64 longValue)
    {
        UserDataUtils.SetString(name, longValue.ToString());
    }


    public static Int64 GetInt64(string name, Int64 defaultValue)
    {
        // Convert.ToInt64 throws if the stored string is not a valid number.
        return Convert.ToInt64(PlayerPrefs.GetString(name, defaultValue.ToString()));
    }

    /// <summary>
    /// Returns the stored value whenever the key exists, and defaultValue only when it is missing.
    /// </summary>
    public static int GetInt(string name, int defaultValue = 0)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefs.GetInt(name);
        }

        return defaultValue;
    }

    public static string GetString(string name, string defaultValue)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefs.GetString(name);
        }

        return defaultValue;
    }

    public static float GetFloat(string name, float defaultValue)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefs.GetFloat(name);
        }

        return defaultValue;
    }
}

using UnityEngine;

/// <summary>
/// The game's Google Sheets records, through CloudConnectorCore: the GiftCode sheet (code,
/// amountCoin, amountGem, state, deviceID; state 0 = unused) and the player records. Answers
/// come back on CloudConnectorCore.processedResponseCallback, which the callers listen to. The
/// bool passed along is the connector's runtime flag.
/// </summary>
public static class DataAnanlytics
{
    public const string SHEET_GIFT_CODE = "GiftCode";
    public const string SHEET_PLAYER_DATA = "PlayerData";

    public struct PlayerInfo
    {
        public int level;
        public string email;
        public int coins;
        public int gems;
        public string device;
        public string typeUser;
    }

    /// <summary>
    /// Looks up the rows of one gift code.
    /// </summary>
    public static void OnGetGiftCode(string code, bool runtime)
    {
        CloudConnectorCore.GetObjectsByField(SHEET_GIFT_CODE, "code", code, runtime);
    }

    /// <summary>
    /// Looks up the gift codes set aside for this device.
    /// </summary>
    public static void OnCheckGiftCode(string deviceId, bool runtime)
    {
        CloudConnectorCore.GetObjectsByField(SHEET_GIFT_CODE, "deviceID", deviceId, runtime);
    }

    /// <summary>
    /// Marks a gift code as used.
    /// </summary>
    public static void OnUpdateGiftCode(string code, bool runtime)
    {
        CloudConnectorCore.UpdateObjects(SHEET_GIFT_CODE, "code", code, "state", "1", runtime);
    }

    /// <summary>
    /// Writes the subscriber's details into the player record keyed by e-mail, one field at a time.
    /// </summary>
    public static void OnSaveUserData(PlayerInfo data, bool force = false)
    {
        Debug.Log("OnSaveUserData " + data.email);
        CloudConnectorCore.UpdateObjects(SHEET_PLAYER_DATA, "email", data.email, "Level", data.level.ToString(), force);
        CloudConnectorCore.UpdateObjects(SHEET_PLAYER_DATA, "email", data.email, "Coins", data.coins.ToString(), force);
        CloudConnectorCore.UpdateObjects(SHEET_PLAYER_DATA, "email", data.email, "Gems", data.gems.ToString(), force);
        CloudConnectorCore.UpdateObjects(SHEET_PLAYER_DATA, "email", data.email, "Device", data.device, force);
        CloudConnectorCore.UpdateObjects(SHEET_PLAYER_DATA, "email", data.email, "TypeUser", data.typeUser, force);
    }
}

/// <summary>
/// Type of a synced PlayerPrefs key. The numbers are saved (LIST_KEY_IN_GAME), so keep them.
/// </summary>
public enum DATA_TYPE
{
    INT = 0,
    FLOAT = 1,
    STRING = 2,
}

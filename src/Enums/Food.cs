/// <summary>
/// Food ids that have a name (GameConstan.unlockFood); PUDDING is the BBQ item.
/// </summary>
public enum Food
{
    PUDDING = 9,
}

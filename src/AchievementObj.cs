/// <summary>
/// One achievement as loaded by AchievementData: three goal levels, their rewards and texts, and
/// the player's progress.
/// </summary>
public class AchievementObj
{
    public AchievementType achievementType;
    public string name;
    public string ggid;
    public int scoreCurrent;
    public int levelDone;
    public int level1;
    public int level2;
    public int level3;
    public int reward1;
    public int reward2;
    public int reward3;
    // One text per goal level, each with its level put into the {0} placeholder.
    public string[] content = new string[3];
}

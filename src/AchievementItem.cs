using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the achievements list. It mirrors its AchievementObj, shows progress towards the
/// current goal level and pays that level's reward when claimed.
/// </summary>
public class AchievementItem : MonoBehaviour
{
    public Text txtName;
    public Text txtContent;
    public Text txtProgress;
    public Text txtReward;
    public Image imgProgress;
    public Button btnClaim;
    public GameObject iconComplete;

    public AchievementObj data;
    public int scoreCurrent;
    public int levelDone;
    public int level1, level2, level3;
    public string[] content = new string[3];
    // True once all three levels are claimed.
    public bool isComplete;
    // True while the current level's goal is reached and not claimed yet.
    public bool isClaimActive;

    /// <summary>
    /// Adds a row for the achievement under the achievements grid.
    /// </summary>
    public static AchievementItem ArchivmentCreat(AchievementObj obj)
    {
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefab/AchievementItem"), AchievementControl.intance.gridView.transform);
        go.SetActive(true);
        AchievementItem item = go.GetComponent<AchievementItem>();
        if (item == null)
        {
            item = go.AddComponent<AchievementItem>();
        }
        item.data = obj;
        item.CheckData();
        return item;
    }

    void Start()
    {
        if (btnClaim)
        {
            btnClaim.onClick.AddListener(OnClickClaim);
        }
    }

    /// <summary>
    /// Re-reads the score and level done from the saved progress and refreshes the row.
    /// </summary>
    public void CheckData()
    {
        if (data == null)
            return;
        scoreCurrent = AchievementControl.GetScoreAchiment(data.achievementType);
        levelDone = AchievementControl.GetLevelDoneAchiment(data.achievementType);
        data.scoreCurrent = scoreCurrent;
        data.levelDone = levelDone;
        level1 = data.level1;
        level2 = data.level2;
        level3 = data.level3;
        content = data.content;
        isComplete = levelDone >= 3;
        isClaimActive = !isComplete && scoreCurrent >= GetGoal(levelDone);

        if (txtName)
            txtName.text = data.name;
        if (txtContent && !isComplete)
            txtContent.text = content[levelDone];
        int goal = GetGoal(Mathf.Min(levelDone, 2));
        if (txtProgress)
            txtProgress.text = Mathf.Min(scoreCurrent, goal) + "/" + goal;
        if (imgProgress)
            imgProgress.fillAmount = goal > 0 ? Mathf.Clamp01((float)scoreCurrent / goal) : 0f;
        if (txtReward)
            txtReward.text = GetReward(Mathf.Min(levelDone, 2)).ToString();
        if (btnClaim)
            btnClaim.gameObject.SetActive(isClaimActive);
        if (iconComplete)
            iconComplete.SetActive(isComplete);
    }

    /// <summary>
    /// Pays the reward (gems) of the level just reached and moves on to the next level.
    /// </summary>
    public void OnClickClaim()
    {
        if (!isClaimActive)
            return;
        AudioManage.instance.PlayButtonClick();
        GameConstan.AddGem(GetReward(levelDone));
        AchievementControl.SetLevelDoneAchiment(data.achievementType, levelDone + 1);
        CheckData();
        if (AchievementControl.intance)
        {
            // FixScrollView clears the stored claim count, so the count is taken after it.
            AchievementControl.intance.FixScrollView();
            AchievementControl.intance.UpdateNumberClaim();
        }
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.UpdateCoinsGemEffect();
        }
    }

    int GetGoal(int level)
    {
        switch (level)
        {
            case 0:
                return data.level1;
            case 1:
                return data.level2;
            default:
                return data.level3;
        }
    }

    int GetReward(int level)
    {
        switch (level)
        {
            case 0:
                return data.reward1;
            case 1:
                return data.reward2;
            default:
                return data.reward3;
        }
    }
}

/*
 * Builds and runs the achievement list popup. On start it creates one item for each entry of the
 * static listAchi array. Each time the panel is enabled it reorders the items in the grid and
 * scrolls back to the top. Progress for each achievement type is kept in player preferences under
 * "Score" and "LevelDone" keys through static helpers, so other code can record progress without
 * an instance. The number of claimable items is stored under "numberClaimAchi" and shows or hides
 * a badge object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class AchievementControl : MonoBehaviour
{
    public List<AchievementItem> listAchievementItem = new List<AchievementItem>();
    [SerializeField] private Transform imgBG;

    public ScrollRect scrollAchievement;
    public Button btnClose;
    public Image imgBlack;
    public GameObject gridView;
    public static AchievementControl intance;
    public static bool isLosing_Cus, isBurn;
    /// <summary>
    /// Fixed at 14 entries. TranslateAllName walks its full length and indexes listAchievementItem
    /// with the same index, so both lists are expected to line up entry for entry.
    /// </summary>
    public static AchievementObj[] listAchi = new AchievementObj[14];
    public Text txtAchievement, txtAchievementDone;
    public GameObject iconNote;
    void Start()
    {
        intance = this;
        for (int i = 0; i < listAchi.Length; i++)
        {
            AchievementItem item = AchievementItem.ArchivmentCreat(listAchi[i]);
            listAchievementItem.Add(item);
        }
        // The claim count is taken from each item's isClaimActive 0.2 seconds later, not in this
        // frame.
        Invoke("UpdateNumberClaim", 0.2f);
        OnSettingButtons();
    }

    void OnEnable()
    {
        // OnEnable runs before Start on the first activation, so the item list is still empty then
        // and nothing is reordered; later activations reorder the created items.
        FixScrollView();
        StartCoroutine(OnResetScroll());
    }

    private IEnumerator OnResetScroll()
    {
        // The scroll position is set after the frame ends; a vertical normalized position of 1 is
        // the top of the list.
        yield return new WaitForEndOfFrame();
        scrollAchievement.verticalNormalizedPosition = 1;
    }

    void OnSettingButtons()
    {
        btnClose.onClick.AddListener(ClosedPopup);
    }

    public void FixScrollView()
    {
        // Clears the stored claim count; only UpdateNumberClaim writes a new value.
        UserDataUtils.SetInt("numberClaimAchi", 0);
        var _listCount = listAchievementItem.Count;
        // Items are moved one at a time in list order, so each move can shift items placed
        // earlier. Complete items go last, claimable ones first, items with no score to index
        // count-3 and items past level1 but not claimable to count-4. With 14 items those indices
        // are 11 and 10. An item matching no branch keeps its place.
        for (int i = 0; i < _listCount; i++)
        {
            if (listAchievementItem[i].isComplete)
            {
                listAchievementItem[i].gameObject.transform.SetAsLastSibling();
            }
            else if (listAchievementItem[i].scoreCurrent <= 0)
            {
                listAchievementItem[i].gameObject.transform.SetSiblingIndex(_listCount - 3);
            }
            else if (listAchievementItem[i].scoreCurrent >= listAchievementItem[i].level1 && !listAchievementItem[i].isClaimActive)
            {
                listAchievementItem[i].gameObject.transform.SetSiblingIndex(_listCount - 4);
            }
            else if (listAchievementItem[i].isClaimActive)
            {
                listAchievementItem[i].gameObject.transform.SetAsFirstSibling();
            }

        }

        StartCoroutine(OnResetScroll());
    }

    public void UpdateNumberClaim()
    {
        // Counts items whose reward can be claimed; any count above zero shows the badge.
        int numClaim = 0;
        for (int i = 0; i < listAchievementItem.Count; i++)
        {
            if (listAchievementItem[i].isClaimActive)
            {
                numClaim++;
            }  
        }

        if (numClaim > 0)
        {
            AchievementData.intance.numClaim.SetActive(true);
        }
        else
        {
            AchievementData.intance.numClaim.SetActive(false);
        }

        UserDataUtils.SetInt("numberClaimAchi", numClaim);
    }
    public void ClosedPopup()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // Both tween chains start on the same transform in one call; the second ends at scale 0.7
        // and deactivates the object. SetUpdate(true) runs them on unscaled time, so they still
        // play while Time.timeScale is zero.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeClose3).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupport.GameSupportUI.zeroScale, GameSupport.GameSupportUI.timeClose15).SetUpdate(true).OnComplete(delegate
            {

            });
        });
        transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeClose15).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), GameSupport.GameSupportUI.timeClose15).SetUpdate(true).OnComplete(delegate
                {
                    gameObject.SetActive(false);
                });
        });
    }

    /// <summary>
    /// Reads the stored score through PlayerPrefsX, adds number and writes the sum through
    /// UserDataUtils under the same key. The key is "Score" followed by the enum member's name.
    /// Example: a stored score of 4 with the default number 1 is saved as 5.
    /// </summary>
    public static void AddScoreAchiment(AchievementType typeAchi, int number = 1)
    {
        int score = GetScoreAchiment(typeAchi) + number;
        UserDataUtils.SetInt("Score" + typeAchi, score);
    }
    public static int GetScoreAchiment(AchievementType typeAchi)
    {
        return PlayerPrefsX.GetInt("Score" + typeAchi);
    }
    public static void SetScoreAchiment(AchievementType typeAchi, int numScore)
    {
        UserDataUtils.SetInt("Score" + typeAchi, numScore);
    }

    /// <summary>
    /// The key is "LevelDone" followed by the enum member's name; TranslateAllName expects a
    /// levelDone value from 0 to 3.
    /// </summary>
    public static int GetLevelDoneAchiment(AchievementType typeAchi)
    {
        return PlayerPrefsX.GetInt("LevelDone" + typeAchi);
    }
    public static void SetLevelDoneAchiment(AchievementType typeAchi, int levelDone)
    {
        UserDataUtils.SetInt("LevelDone" + typeAchi, levelDone);
    }

    /// <summary>
    /// Refreshes each item's data, then formats the localized templates "AchieContent1" to
    /// "AchieContent14" with the level1, level2 and level3 targets as {0}. levelDone picks the text
    /// shown: 0 gives level1, 1 gives level2, and 2 or 3 give level3. Any other value leaves the
    /// text unchanged.
    /// </summary>
    public void TranslateAllName()
    {
        for (int i = 0; i < listAchi.Length; i++)
        {
            AchievementItem item = listAchievementItem[i];
            item.CheckData();
            string template = I2.Loc.LocalizationManager.GetTranslation("AchieContent" + (i + 1), true, 0, true, false, null, null);

            item.content[0] = string.Format(template, listAchi[i].level1);
            item.content[1] = string.Format(template, listAchi[i].level2);
            item.content[2] = string.Format(template, listAchi[i].level3);

            if (item.levelDone == 0)
            {
                item.txtContent.text = string.Format(template, listAchi[i].level1);
            }
            else if (item.levelDone == 1)
            {
                item.txtContent.text = string.Format(template, listAchi[i].level2);
            }
            else if (item.levelDone == 2)
            {
                item.txtContent.text = string.Format(template, listAchi[i].level3);
            }
            else if (item.levelDone == 3)
            {
                item.txtContent.text = string.Format(template, listAchi[i].level3);
            }

            // The translated name is written to the label and also to the item's object name.
            item.txtName.text = I2.Loc.LocalizationManager.GetTranslation("AchieName" + (i + 1), true, 0, true, false, null, null);
            item.name = I2.Loc.LocalizationManager.GetTranslation("AchieName" + (i + 1), true, 0, true, false, null, null);
        }
    }

    public int TotalStar(int idRestaurant)
    {
        return 0;
    }
    public int UpgradeComplete(int idRestaurant)
    {
        return 1;
    }
}

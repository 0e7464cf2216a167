/*
 * Builds the in-memory list of achievements from an SQLite table when the scene starts, and drives
 * the achievements popup. Start allocates the static AchievementControl.listAchi array and fills
 * it through OnSetdata. For each achievement type, OnSetdata reads the level thresholds, rewards
 * and id from the database, builds localized name and description strings, and attaches the
 * player's current score and completed level. ClickButton opens the popup with a fade and a chain
 * of scale tweens, then has AchievementControl update its scroll view and names.
 * CheckShowAchivement switches on the claim indicator when any achievement item can be claimed.
 */
using System.Text;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using DG.Tweening;
using I2.Loc;

/// <summary>
/// Sets itself as the static intance in Start and works on the static AchievementControl.listAchi
/// array and the shared ConnectDB._conn connection, so other scripts see whatever this component
/// loads.
/// </summary>
public class AchievementData : MonoBehaviour
{
    /// <summary>
    /// Replaced with a new command on every loop pass in OnSetdata, so after loading it holds only
    /// the last query.
    /// </summary>
    public SqliteCommand _cmd;
    /// <summary>
    /// Reassigned on every loop pass in OnSetdata and closed at the end of that pass, so outside
    /// OnSetdata it always refers to a closed reader.
    /// </summary>
    public SqliteDataReader _reader;
    private string path = "";
    /// <summary>
    /// Popup root that Start activates and that ClickButton animates by scaling its transform.
    /// </summary>
    [SerializeField]
    private GameObject achievementPopup;
    [SerializeField]
    private AchievementControl achievementControl;
    /// <summary>
    /// Dimming overlay; ClickButton sets its alpha to 0 and then fades it up to
    /// GameSupportUI.fadeAmount.
    /// </summary>
    public UnityEngine.UI.Image imgBlack;
    /// <summary>
    /// Claim indicator that CheckShowAchivement activates when at least one achievement item has a
    /// claim active.
    /// </summary>
    public GameObject numClaim;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static AchievementData intance;
    /// <summary>
    /// Rebuilds only the localized texts of the 14 entries from the current language, keeping the
    /// thresholds and progress already loaded. It needs OnSetdata to have filled every listAchi
    /// slot first, or indexing a slot throws a null reference.
    /// </summary>
    private void RefreshData()
    {
        for (int i = 1; i < 15; i++)
        {
            string name = LocalizationManager.GetTranslation("AchieName" + i);

            AchievementControl.listAchi[i - 1].name = name;

            string content = LocalizationManager.GetTranslation("AchieContent" + i);

            // Fills one description per level by inserting that level's threshold into the
            // translated template; with a template "Reach {0} points" and level1 = 100, content[0]
            // becomes "Reach 100 points". Relies on content having at least three slots.
            AchievementControl.listAchi[i - 1].content[0] = string.Format(content, AchievementControl.listAchi[i - 1].level1);
            AchievementControl.listAchi[i - 1].content[1] = string.Format(content, AchievementControl.listAchi[i - 1].level2);
            AchievementControl.listAchi[i - 1].content[2] = string.Format(content, AchievementControl.listAchi[i - 1].level3);
        }
    }
    /// <summary>
    /// Runs one parameterized query per achievement type 1 to 14 and copies the matching row into
    /// listAchi[type - 1]. Each row is read by column position, so the table's column order must
    /// match the ordinals 3 to 9 used below.
    /// </summary>
    private void OnSetdata()
    {
        // The shared connection must be open before any SqliteCommand below is executed on
        // ConnectDB._conn.
        ConnectDB.Connect();
        // i runs from 1 to 14, which matches the 14 slots allocated in Start; slot index is i - 1,
        // so 0 to 13.
        for (int i = 1; i < 15; i++)
        {
            // The slot is created before the query, so it is non-null even when no row matches
            // that type; such an entry keeps whatever defaults AchievementObj has.
            AchievementControl.listAchi[i - 1] = new AchievementObj();
            string sql = "select * from Achivement where TypeAchievement= @type";
            this._cmd = new SqliteCommand(sql,ConnectDB._conn);
            // The type is bound as text rather than an integer, so matching depends on how SQLite
            // compares the stored TypeAchievement value against a string.
            this._cmd.Parameters.AddWithValue("@type", i.ToString());
            this._reader = this._cmd.ExecuteReader();
            // When several rows share a type, each one overwrites the same slot and the last row
            // read wins.
            while (this._reader.Read())
            {
                string name = LocalizationManager.GetTranslation("AchieName" + i);

                AchievementControl.listAchi[i - 1].name = name;
                // Columns 3 to 5 are the three level thresholds, 6 to 8 the matching rewards, and
                // 9 the string id kept in ggid.
                AchievementControl.listAchi[i - 1].level1 = this._reader.GetInt32(3);
                AchievementControl.listAchi[i - 1].level2 = this._reader.GetInt32(4);
                AchievementControl.listAchi[i - 1].level3 = this._reader.GetInt32(5);
                AchievementControl.listAchi[i - 1].reward1 = this._reader.GetInt32(6);
                AchievementControl.listAchi[i - 1].reward2 = this._reader.GetInt32(7);
                AchievementControl.listAchi[i - 1].reward3 = this._reader.GetInt32(8);
                AchievementControl.listAchi[i - 1].ggid = this._reader.GetString(9);
                
                string content = LocalizationManager.GetTranslation("AchieContent" + i);

                // Formatted here, after the thresholds above are set, so each description shows
                // its own level's target.
                AchievementControl.listAchi[i - 1].content[0] = string.Format(content, AchievementControl.listAchi[i - 1].level1);
                AchievementControl.listAchi[i - 1].content[1] = string.Format(content, AchievementControl.listAchi[i - 1].level2);
                AchievementControl.listAchi[i - 1].content[2] = string.Format(content, AchievementControl.listAchi[i - 1].level3);

                // Maps the loop number to the AchievementType member with the same number, then
                // fetches the stored score and completed level for that type from
                // AchievementControl.
                switch (i)
                {
                    case 1:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type1;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type1);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type1);

                            break;
                        }
                    case 2:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type2;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type2);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type2);
                            break;
                        }
                    case 3:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type3;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type3);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type3);
                            break;
                        }
                    case 4:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type4;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type4);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type4);
                            break;
                        }
                    case 5:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type5;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type5);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type5);
                            break;
                        }
                    case 6:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type6;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type6);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type6);
                            break;
                        }
                    case 7:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type7;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type7);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type7);
                            break;
                        }
                    case 8:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type8;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type8);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type8);
                            break;
                        }
                    case 9:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type9;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type9);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type9);
                            break;
                        }
                    case 10:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type10;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type10);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type10);
                            break;
                        }
                    case 11:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type11;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type11);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type11);
                            break;
                        }
                    case 12:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type12;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type12);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type12);
                            break;
                        }
                    case 13:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type13;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type13);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type13);
                            break;
                        }
                    case 14:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type14;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type14);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type14);
                            break;
                        }
                    case 15:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type15;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type15);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type15);
                            break;
                        }
                    case 16:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type16;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type16);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type16);
                            break;
                        }
                    case 17:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type17;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type17);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type17);
                            break;
                        }
                    case 18:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type18;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type18);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type18);
                            break;
                        }
                    case 19:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type19;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type19);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type19);
                            break;
                        }
                    case 20:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type20;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type20);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type20);
                            break;
                        }
                    case 21:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type21;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type21);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type21);
                            break;
                        }
                    case 22:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type22;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type22);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type22);
                            break;
                        }
                    case 23:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type23;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type23);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type23);
                            break;
                        }
                    case 24:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type24;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type24);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type24);
                            break;
                        }
                    case 25:
                        {
                            AchievementControl.listAchi[i - 1].achievementType = AchievementType.Type25;
                            AchievementControl.listAchi[i - 1].scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type25);
                            AchievementControl.listAchi[i - 1].levelDone = AchievementControl.GetLevelDoneAchiment(AchievementType.Type25);
                            break;
                        }

                    default:
                        break;
                }
            }
            // Closed before the next pass because the next ExecuteReader runs on the same
            // connection.
            _reader.Close();
        }
        // Closes the shared connection after all types are read, so any later database user must
        // call ConnectDB.Connect again.
        ConnectDB._conn.Close();
    }
    /// <summary>
    /// Order matters: the singleton is set, then the array is allocated, and only then does
    /// OnSetdata write into it by index.
    /// </summary>
    void Start()
    {
        intance = this;
        // Discards any previously loaded entries; the size 14 must stay in step with the loop
        // bound in OnSetdata and RefreshData.
        AchievementControl.listAchi = new AchievementObj[14];
        OnSetdata();
        // Activates the popup once loading is done.
        achievementPopup.SetActive(true);
    }

    /// <summary>
    /// Scans the item list and stops at the first item with a claim active. It only switches the
    /// indicator on; when nothing can be claimed it leaves numClaim in whatever state it already
    /// has.
    /// </summary>
    public void CheckShowAchivement()
    {
        bool isShow = false;
        for (int i = 0; i < AchievementControl.intance.listAchievementItem.Count; i++)
        {
            if(AchievementControl.intance.listAchievementItem[i].isClaimActive == true)
            {
                isShow = true;
                break;
            }
        }
        if(isShow == true)
        {
            numClaim.SetActive(true);
        }
    }
    /// <summary>
    /// Opens the popup: plays the click sound, resets and fades the overlay, and runs four scale
    /// steps one after another by starting each in the previous tween's OnComplete. SetUpdate(true)
    /// makes every tween ignore Time.timeScale, so the animation still plays while the game is
    /// paused.
    /// </summary>
    public void ClickButton()
    {
        AudioManage.instance.PlayButtonClick();
        // Resetting alpha to 0 first makes the fade always start from fully transparent, even if
        // the overlay was left dim by an earlier open.
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        achievementPopup.SetActive(true);
        // The iPad branch runs the same sequence with every target scale multiplied by 0.9; for
        // example, a realScale of 1 becomes 0.9.
        if (GameSetting.isSceneIPAD == true)
        {
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
            // Step one grows to the resting scale over timeStart005; step two then jumps at once
            // to startScale1101 (duration 0).
            achievementPopup.transform.DOScale(GameSupport.GameSupportUI.realScale * 0.9f, GameSupport.GameSupportUI.timeStart005).SetUpdate(true).OnComplete(() =>
            {
                achievementPopup.transform.DOScale(GameSupport.GameSupportUI.startScale1101 * 0.9f, 0).SetUpdate(true).OnComplete(() =>
                {
                    // Step three eases to startScale10797 over timeStart15; step four settles back
                    // to the resting scale over timeStart2.
                    achievementPopup.transform.DOScale(GameSupport.GameSupportUI.startScale10797 * 0.9f, GameSupport.GameSupportUI.timeStart15).SetUpdate(true).OnComplete(() =>
                    {
                        achievementPopup.transform.DOScale(GameSupport.GameSupportUI.realScale * 0.9f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                    });
                });

            });
        }
        else
        {
            // Same four-step sequence as the iPad branch, at unscaled sizes.
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
            achievementPopup.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart005).SetUpdate(true).OnComplete(() =>
            {
                achievementPopup.transform.DOScale(GameSupport.GameSupportUI.startScale1101, 0).SetUpdate(true).OnComplete(() =>
                {
                    achievementPopup.transform.DOScale(GameSupport.GameSupportUI.startScale10797, GameSupport.GameSupportUI.timeStart15).SetUpdate(true).OnComplete(() =>
                    {
                        achievementPopup.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                    });
                });

            });
        }
        // Called right after the tweens start, not when they finish, so the scroll view and names
        // update while the popup is still animating.
        AchievementControl.intance.FixScrollView(); AchievementControl.intance.TranslateAllName();
    }
}

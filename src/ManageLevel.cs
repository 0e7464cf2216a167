/*
 * Manages the restaurant map screen. On each enable it becomes Instance, clears the game-over
 * flags, restarts the map music and calls ReUpdateUI. ReUpdateUI redraws the star sprites on the
 * DragSelectLevel buttons, sets the gem markers, scrolls toward the current level, moves the
 * avatar and zooms the map from 1.2 down to normal size. When the zoom ends, the first matching
 * action runs: restaurant congratulation, cupcake-map tutorial, customer ad, daily bonus check, or
 * opening the next level through that button's ClickButton.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ManageLevel : MonoBehaviour {
	public static ManageLevel Instance;
    [SerializeField]
    private RectTransform[] LstBgMap;

    public GameObject objMap;
    public Image imgOvelay;
    public DragSelectLevel []Drag_Level;
    public GameObject avatar;
    public GameObject grid;
    public GameObject btnLoginFB;
    public ScrollRect scrollMap;
    /// <summary>
    /// The saved first unpassed level, read here with a default of 0 rather than 1.
    /// </summary>
    private int newLevelUnlock;
    private int j;
    public TutorialMap _tutorialMap;
    /// <summary>
    /// Once a congratulation has been shown, later zoom completions in this instance no longer open
    /// a level screen.
    /// </summary>
    private bool isShowCongratulation;
    public GameObject[] LstNewRes;
    [SerializeField]
    private GameObject[] LstPlusGems;
    public Vector2 start, target;

	/// <summary>
	/// Clears the win, lose, timer and customer flags left over from the last game.
	/// </summary>
	private void ResetGameplay() {
		GameSetting.isGamewin = false;
        GameSetting.isGameLose = false;
        GameSetting.isNeedTimer = false;
        GameSetting.isNeedCus = false;
	}
    
    /// <summary>
    /// Overwritten on every enable, so the most recently enabled map is the one reached through
    /// Instance.
    /// </summary>
    void OnEnable(){
		Instance = this;

		GameSetting.isOnPause = false;
		if(AudioManage.instance!=null)
		{
			AudioManage.instance.Music.clip = AudioManage.instance.LstSounds [9];
			AudioManage.instance.Music.Play ();
		}

		ResetGameplay ();
		GameSetting.PlayAllAudio ();
		ReUpdateUI();
		
		Debug.LogError("level: "+ GameSetting.Num_Levels);

		if(!AudioManage.instance.Music.gameObject.activeSelf && AudioManage.instance)
		{
			AudioManage.instance.Music.gameObject.SetActive (true);
		}
    }
 
	void OnDisable(){
	}

	/// <summary>
	/// Notification handler that redraws the map after star progress is reset.
	/// </summary>
	public void ResetedLevelStarPassed(NotificationCenter.Notification notifi){
		Debug.Log("ResetedLevelStarPassed received");
		ReUpdateUI();
	}

    public void ReUpdateUI()
    {
        CheckPlusGems();
        newLevelUnlock = PlayerPrefsX.GetInt("Levels_" + GameSetting.IDRestaurant, 0);
        imgOvelay.gameObject.SetActive(true);
        // Starting at 1.2 lets the DOScale below zoom the map to normal size over two seconds,
        // while the overlay covers it until the tween completes.
        objMap.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        // Index errors in the loop are logged, and scrolling, the avatar and the zoom still run.
        try
        {
            // The first j buttons are marked unlocked and given a star sprite from LstStar; values
            // outside 0 to 3 keep the old sprite.
            int j = GameSupport.GameData.OnGetLevel();
            for (int i = 0; i < j; i++)
            {
                Drag_Level[i].unlock = true;
                Drag_Level[i].star.enabled = true;
                int n = GameSetting.LstStar[i];
                Drag_Level[i].numberStar = n;
                if (n == 0)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/0star");
                }
                else if (n == 1)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/1star");
                }
                else if (n == 2)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/2star");
                }
                else if (n == 3)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/3star");
                }
            }
            // Index 39 is level 40, whose star shows only once its star key exists.
            if (PlayerPrefs.HasKey("numberStar_" + GameSetting.IDRestaurant + "_40"))
            {
                Drag_Level[39].star.enabled = true;
            }
            else
            {
                Drag_Level[39].star.enabled = false;
            }
        }
        catch (Exception e) { Debug.LogException(e); }
        
        
        StartCoroutine(OnScrollLevel());
        this.Invoke("moveAvatar",0.3f);
		// With a saved value of 7, the avatar is placed at index 5, which is level 6, the last
		// level passed.
		if (newLevelUnlock > 2) {
            Vector3 pos = Drag_Level[newLevelUnlock-2].transform.localPosition;
           
            avatar.transform.localPosition = pos;

		}
        
            // SetUpdate(true) lets the zoom run even while timeScale is zero.
            objMap.transform.DOScale(Vector3.one, 2f).SetUpdate(true).OnComplete(() =>
            {
                imgOvelay.gameObject.SetActive(false);
                // The congratulation appears once per restaurant; the CongratulationRes key
                // records that it was shown.
                if (PlayerPrefs.HasKey("numberStar_" + GameSetting.IDRestaurant + "_40"))
                {
                    if (!PlayerPrefs.HasKey("CongratulationRes" + GameSetting.IDRestaurant))
                    {
                        PlayerPrefs.SetInt("CongratulationRes" + GameSetting.IDRestaurant, 0);
                        isShowCongratulation = true;
                        OnInitCongratulation(GameSetting.IDRestaurant, 40);
                    }
                }
                else
                {
                    // Only the first branch that matches runs.
                    if (GameSupport.GameData.OnGetLevel() == 10 && !PlayerPrefs.HasKey("UNLOCK_CUPCAKE_MAP"))
                    {
                        UIMapHandle.Instance.OnShowTutorial(14);
                        UserDataUtils.SetInt("UNLOCK_CUPCAKE_MAP", 1);
                    }
                    else if (GameSetting.Customerads_State > 0 && GameSetting.isShowCustomerAds && PlayerPrefs.GetInt("_NumberWinAds") > 0 && PlayerPrefs.GetInt("_NumberWinAds") % GameSetting.Customerads_State == 0)
                    {
                        // The win counter is reset, so the ad appears again only after another
                        // Customerads_State wins; with a state of 3, a count of 3 shows it.
                        PlayerPrefs.SetInt("_NumberWinAds", 0);
                        UIMapHandle.Instance.onShowCustomerAds(newLevelUnlock);
                    }
                    else if (GameSetting.isPlayGame)
                    {
                        // After returning from gameplay, the daily bonus is checked once and the
                        // flag is cleared.
                        MapController.instance.onCheckShowDailyBonus();
                        GameSetting.isPlayGame = false;
                    }
                    else if (IAPManagerStarterPack.instance == null && DailyBonus.Instance == null && SpinWheel.Instance == null && CustomerAds.instance == null)
                    {
                        if (!isShowCongratulation)
                        {
                            // On the first map visit, the current level opens together with
                            // tutorial step 0.
                            if (!PlayerPrefs.HasKey("TutorialMap"))
                            {
                                    OpenLevelScreen(newLevelUnlock);
                                    UIMapHandle.Instance.OnShowTutorial(0);
                            }
                            else
                            {
                                // The next level opens automatically only when the level just
                                // played is the one right before current progress.
                                if (!GameSetting.isPlayGame && (newLevelUnlock - 1) == GameSetting.Num_LevelsTmp)
                                {
                                        OpenLevelScreen(newLevelUnlock);
                                }
                            }
                        }
                    }
                   
                }
            });
      
    }
    private void SetStep()
    {
        
    }
    /// <summary>
    /// Walks the milestones 10, 15, … 40, giving seven markers indexed 0 to 6. A claimed marker is
    /// hidden. A starred milestone shows the next milestone's marker, so a star on level 15 shows
    /// marker 2; level 40 shows its own marker. A positive star count on level 40 then hides marker
    /// 6.
    /// </summary>
    private void CheckPlusGems()
    {
        int j = 0;
        int level = PlayerPrefsX.GetInt("Levels_" + GameSetting.IDRestaurant, 0);
        
        for (int i = 10; i<= 40;i=i+5)
        {
            if (PlayerPrefs.HasKey("GetGems_" + GameSetting.IDRestaurant + "_"+ i))
            {
                LstPlusGems[j].SetActive(false);
            }
            if (PlayerPrefs.HasKey("numberStar_"+ GameSetting.IDRestaurant + "_" + i ))
            {
                if(i == 40)
                {
                    LstPlusGems[j].SetActive(true);
                }
                else
                {
                    LstPlusGems[j+1].SetActive(true);
                }
                Debug.LogError(j);
            }
            j++;
        }
        if(PlayerPrefs.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + 40) > 0)
        {
            LstPlusGems[6].SetActive(false);
        }

    }

    private void Start()
    {        	
	}
    


    /// <summary>
    /// Waits for the end of the frame so the layout is settled, then tweens the scroll over one
    /// second. Above 35 it goes to 1, 26 to 35 to 0.8, 19 to 25 to 0.6, 11 to 18 to 0.25, exactly
    /// 10 on the iPad scene to 0.1, and otherwise to 0.
    /// </summary>
    IEnumerator OnScrollLevel()
    {
      
        
        yield return new WaitForEndOfFrame();
        Debug.LogError("Is scroll");
        float scrollPos = scrollMap.horizontalNormalizedPosition;
        
        if (newLevelUnlock > 35)
        {
            
            
            DOTween.To(() => scrollPos, x => scrollPos = x, 1f, 1).SetUpdate(true).OnUpdate(() => { scrollMap.horizontalNormalizedPosition = scrollPos; });
        }
        else if (newLevelUnlock > 25)
        {
          
            DOTween.To(() => scrollPos, x => scrollPos = x, 0.8f, 1).SetUpdate(true).OnUpdate(() => { scrollMap.horizontalNormalizedPosition = scrollPos; });
        }
        else if (newLevelUnlock >= 19)
        {
           
            DOTween.To(() => scrollPos, x => scrollPos = x, 0.6f, 1).SetUpdate(true).OnUpdate(() => { scrollMap.horizontalNormalizedPosition = scrollPos; });
        }
        else if (newLevelUnlock > 10)
        {
           
            DOTween.To(() => scrollPos, x => scrollPos = x, 0.25f, 1).SetUpdate(true).OnUpdate(() => { scrollMap.horizontalNormalizedPosition = scrollPos; });
        }
        else if (GameSetting.isSceneIPAD && newLevelUnlock == 10)
        {
         
            DOTween.To(() => scrollPos, x => scrollPos = x, 0.1f, 1).SetUpdate(true).OnUpdate(() => { scrollMap.horizontalNormalizedPosition = scrollPos; });
        }
        else
        {
            
            DOTween.To(() => scrollPos, x => scrollPos = x, 0f, 1).SetUpdate(true).OnUpdate(() => { scrollMap.horizontalNormalizedPosition = scrollPos; });
        }
    }
    /// <summary>
    /// Shows the loading screen and loads the world map scene.
    /// </summary>
    public void BtnBackWorldMap()
    {
        UIMapHandle.Instance.loading.gameObject.SetActive(true);
        UIMapHandle.Instance.loading.StartLoading(GameConstan.id_scene_WorldMap);
    }
    /// <summary>
    /// Goes through the button's own ClickButton, so every unlock, popup and heart guard still
    /// applies.
    /// </summary>
    private void OpenLevelScreen(int idLevel)
    {
       
        Drag_Level[idLevel-1].idLevel = idLevel;
        Drag_Level[idLevel - 1].ClickButton();
    }
    /// <summary>
    /// The prefab is parented under the object named "Canvas" and told which restaurant and level
    /// it is celebrating.
    /// </summary>
    private void OnInitCongratulation(int idRes,int _level)
    {
        GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Prefab/Congratulation") as GameObject);
        obj.transform.SetParent(GameObject.Find("Canvas").transform);
        obj.transform.localPosition = new Vector3(0, -30f,0f);
        obj.transform.localScale = Vector3.one;
        obj.GetComponent<UICongratulationHandle>().IDRes = idRes;
        obj.GetComponent<UICongratulationHandle>().idLevel = _level;
        obj.SetActive(true);
    }

   
    public void OnScrollToTarget()
    {
        StartCoroutine(OnScrollLevel());
    }

    /// <summary>
    /// When the GameData level is positive, the avatar eases for one second to a point 60 units
    /// above that level's button.
    /// </summary>
    public void moveAvatar()
    {
        int level = GameSupport.GameData.OnGetLevel();
       if(Drag_Level[level-1])
        {
            start = new Vector2(Drag_Level[level - 1].transform.localPosition.x, Drag_Level[level - 1].transform.localPosition.y + 60f);
       
            if (level + 1 < GameSupport.GameData.OnGetLevel())
                target = new Vector2(Drag_Level[level].transform.localPosition.x, Drag_Level[level - 1].transform.localPosition.y + 60f);
            if (level > 0)
            {
                LeanTween.moveLocal(avatar, start, 1f).setEase(LeanTweenType.easeOutQuad);
            }
            else
                LeanTween.moveLocal(avatar,target, 1f).setEase(LeanTweenType.easeOutQuad);
        }
      
    }
}

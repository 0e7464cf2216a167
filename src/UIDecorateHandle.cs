/*
 * Drives a character dressing screen for the burger mode, kept as a single instance. On enable it
 * starts the looping idle animation for the model matching the saved character, then pops the
 * panel in, fades the backdrop and resets the scroll list. Choosing a model saves it as the used
 * character, stores that model's bonus value under a matching key, and closes the panel. The other
 * entries in listCharacterBurger are marked unused. Other scripts call the helper methods to spawn
 * effects, block input during animations and refresh a single entry.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UIDecorateHandle : MonoBehaviour
{
    #region Singleton class: UIDecorateHandle

    public static UIDecorateHandle Instance { get; set; }

    /// <summary>
    /// The first instance claims Instance; any later copy destroys its own GameObject, so the
    /// existing panel stays the shared one.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            return;
        }

        Destroy(gameObject);
    }

    #endregion

    #region System.Events

    private void OnEnable()
    {
        int usedCharacter = GameData.OnGetUseCharacter();
        for (int i = 0; i < listCharacterBurger.Count; i++)
        {
            // The saved value plus 12 is matched against model ids 13 to 18. For example, a saved
            // value of 1 gives id 13, which loops "fashion4"; sums outside 13 to 18 start no
            // animation.
            if ((usedCharacter + 12) == listCharacterBurger[i].modelCharacter.id)
            {
                switch (usedCharacter + 12)
                {
                    case 13:
                        listCharacterBurger[i].modelCharacter.OnPlayAnim("fashion4", true);
                        break;
                    case 14:
                        listCharacterBurger[i].modelCharacter.OnPlayAnim("fashion1", true);
                        break;
                    case 15:
                        listCharacterBurger[i].modelCharacter.OnPlayAnim("fashion2", true);
                        break;
                    case 16:
                        listCharacterBurger[i].modelCharacter.OnPlayAnim("fashion3", true);
                        break;
                    case 17:
                        listCharacterBurger[i].modelCharacter.OnPlayAnim("default", true);
                        break;
                    case 18:
                        listCharacterBurger[i].modelCharacter.OnPlayAnim("fashion5", true);
                        break;
                }
            }
        }
        // On the iPad layout the select button is moved to a fixed local position before the panel
        // opens.
        if (GameSetting.isSceneIPAD)
        {
            btnSelect.gameObject.transform.localPosition = new Vector2(-70, -299);
        }
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // Both branches tween to the same scale, because realScale * 1f equals realScale; the
        // backdrop fades only after the pop-in ends.
        if (GameSetting.isSceneIPAD)
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
            {
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            });
        }
        else
        {
            transform.DOScale(GameSupportUI.realScale * 1f, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
            {
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            });
        }
        // The scroll reset runs as a coroutine so it applies after this frame has finished.
        StartCoroutine(OnResetScroll());
    }

    void Start()
    {
        OnSettingButtons();
    }
    #endregion

    #region OnClickButton

    /// <summary>
    /// IDModel must be 13 to 18, and the list must hold id 13 at index 0, because each case reads
    /// index IDModel - 13. For IDModel 15 that is index 2.
    /// </summary>
    public void OnClickUseButton()
    {
        AudioManage.instance.PlayButtonClick();
        switch (IDModel)
        {
            // Models 13 and 14 carry no bonus, so the stored bonus type key is deleted.
            case 13:                        // fashion 1
                GameData.OnSetUseCharacter(IDModel);
                OnUnUseCharacter(listCharacterBurger[IDModel - 13].modelCharacter);
                UserDataUtils.DeleteKey("TYPE_USE_BURGER");
                MyFirebaseTracking.UseCharactor(IDModel, "Fashion_1");
                break;
            case 14:                        //fashion 2
                GameData.OnSetUseCharacter(IDModel);
                OnUnUseCharacter(listCharacterBurger[IDModel - 13].modelCharacter);
                UserDataUtils.DeleteKey("TYPE_USE_BURGER");
                MyFirebaseTracking.UseCharactor(IDModel, "Fashion_2");
                break;
            // Models 15 to 18 save their data value under a bonus key and record that key's name
            // in TYPE_USE_BURGER, so the active bonus can be looked up through one key.
            case 15:                            //Fashion 3
                GameData.OnSetUseCharacter(IDModel);
                UserDataUtils.SetFloat("DELTA_SPEED_CHARACTER_BURGER", listCharacterBurger[IDModel - 13].modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_SPEED_CHARACTER_BURGER");
                OnUnUseCharacter(listCharacterBurger[IDModel - 13].modelCharacter);
                MyFirebaseTracking.UseCharactor(IDModel, "Fashion_3");
                break;
            case 16:                                 //Fashion 4
                GameData.OnSetUseCharacter(IDModel);
                UserDataUtils.SetFloat("DELTA_SPEED_CHARACTER_BURGER", listCharacterBurger[IDModel - 13].modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_SPEED_CHARACTER_BURGER");
                OnUnUseCharacter(listCharacterBurger[IDModel - 13].modelCharacter);
                MyFirebaseTracking.UseCharactor(IDModel, "Fashion_4");
                break;
            case 17:                                          //Fashion 5
                GameData.OnSetUseCharacter(IDModel);
                UserDataUtils.SetFloat("DELTA_CUSTOMER_PATIENCE_BURGER", listCharacterBurger[IDModel - 13].modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_CUSTOMER_PATIENCE_BURGER");
                OnUnUseCharacter(listCharacterBurger[IDModel - 13].modelCharacter);
                MyFirebaseTracking.UseCharactor(IDModel, "Fashion_5");
                break;
            case 18:                                       //Fashion 6
                GameData.OnSetUseCharacter(IDModel);
                OnUnUseCharacter(listCharacterBurger[IDModel - 13].modelCharacter);
                UserDataUtils.SetFloat("DELTA_TIPS_BURGER", listCharacterBurger[IDModel - 13].modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_TIPS_BURGER");
                MyFirebaseTracking.UseCharactor(IDModel, "Fashion_6");
                break;
        }
        // This runs for any IDModel, including values with no case; those still hide the panel
        // without saving anything.
        btnSelect.gameObject.SetActive(false);
        Hide();
    }

    public List<CharacterBurger> listCharacterBurger = new List<CharacterBurger>();

    void OnSettingButtons()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);

    }

    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        Hide();
    }

    /// <summary>
    /// The backdrop goes transparent at once, and the panel is only deactivated after the shrink
    /// tween finishes.
    /// </summary>
    private void Hide()
    {
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            gameObject.SetActive(false);
        });
    }
    #endregion

    #region Coroutine

    /// <summary>
    /// WaitForEndOfFrame defers the reset until the frame is done; 0 is the leftmost scroll
    /// position.
    /// </summary>
    IEnumerator OnResetScroll()
    {
        yield return new WaitForEndOfFrame();
        scrollDecorate.horizontalNormalizedPosition = 0;
    }
    #endregion

    #region Custom Method

    /// <summary>
    /// Calls OnUnUse on every entry whose id differs from the given model, so only the chosen model
    /// stays in use.
    /// </summary>
    public void OnUnUseCharacter(ModelCharacter modelCharacter)
    {
        for (int i = 0; i < listCharacterBurger.Count; i++)
        {
            if (modelCharacter.id != listCharacterBurger[i].modelCharacter.id)
            {
                listCharacterBurger[i].OnUnUse();
            }
        }
    }

    /// <summary>
    /// Turns off the highlight of every entry except the given model.
    /// </summary>
    public void OnUnImgLight(ModelCharacter modelCharacter)
    {
        for (int i = 0; i < listCharacterBurger.Count; i++)
        {
            if (modelCharacter.id != listCharacterBurger[i].modelCharacter.id)
            {
                listCharacterBurger[i].modelCharacter.imgLight.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The effect is spawned as a child of parent at unit scale, placed at startPos in parent-local
    /// space.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
    {
        GameObject effect = Instantiate(prefabEffect, parent);
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = startPos;
    }

    /// <summary>
    /// Turning blocksRaycasts off stops the panel from taking clicks until OnUnLockRaycast turns it
    /// back on.
    /// </summary>
    public void OnLockRaycast()
    {
        canvasDecorate.blocksRaycasts = false;
    }

    public void OnUnLockRaycast()
    {
        canvasDecorate.blocksRaycasts = true;
    }

    /// <summary>
    /// Index 3 is the entry holding id 16 under the IDModel - 13 layout.
    /// </summary>
    public void OnRefreshData()
    {
        listCharacterBurger[3].OnInitData(16);
    }

    public ScrollRect scrollDecorate;
    #endregion
    public Image imgBlack;

    public Button btnClose;

    public CanvasGroup canvasDecorate;
    public GameObject prefabEffect;

    public Button btnSelect;

    /// <summary>
    /// Set elsewhere to the model currently shown; OnClickUseButton reads it.
    /// </summary>
    public int IDModel;

    [SerializeField] private Transform imgBG;

    public Sprite spriteLockUpgrade;

    /// <summary>
    /// If the game-lost screen is up, this returns to the map, hides this panel and clears the
    /// flag. Otherwise it starts loading the current map's scene, but only when the gameplay UI
    /// exists.
    /// </summary>
    public void closeButton()
    {

        if (GameConstan._gameLostShow && GameLost.intance)
        {
            GameLost.intance.BackMap();
            HideShop();
            GameConstan._gameLostShow = false;
            return;
        }

        if (UIGamePlayHandle.Instance)
        {
            Loading(0, GameConstan.id_map);
        }
    }

    /// <summary>
    /// Shows the gameplay loading screen and begins loading nextScene.
    /// </summary>
    private void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }

    private void HideComplete()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Unlike Hide, this plays the slide sound and turns the backdrop off immediately instead of
    /// making it transparent.
    /// </summary>
    public void HideShop()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            HideComplete();
        });
    }
}

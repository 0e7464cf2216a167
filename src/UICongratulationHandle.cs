/*
 * A completion panel that, on enable, reads the gem and coin reward for IDRes from the SQLite
 * table RewardRest and animates in. Pressing OK shows the reward box and reveals the amounts after
 * a delay. Closing grants the reward and sets this restaurant's congratulation flag in
 * PlayerPrefs. It then unlocks the next restaurant's levels, starts loading the map and destroys
 * the panel.
 */
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;
using System.Data;
using GameSupport;
using DG.Tweening;

public class UICongratulationHandle : MonoBehaviour
{
    public Image imgBlack;
    public Button btnOK;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    public int IDRes;
    public int idLevel;
    string path = "";

    [SerializeField]
    private Text txtRewardGem;

    [SerializeField]
    private Text txtRewardCoin;

    [SerializeField]
    Text TextCoins;

    [SerializeField]
    Text TextGems;

    [SerializeField]
    GameObject ObjReward;

    [SerializeField]
    GameObject groupReward;

    [SerializeField]
    GameObject btnClam;

    [SerializeField]
    GameObject groupGem;

    [SerializeField]
    GameObject groupcoin;

    int rewardCoins;
    int rewardGems;


    /// <summary>
    /// Reads column 1 as gems and column 2 as coins. If several rows match, the last one wins. If
    /// none match, the earlier values are kept (0 on first use). The reader and the shared
    /// connection are closed afterwards.
    /// </summary>
    public void LoadReward()
    {
        ConnectDB.Connect();
        string sql = "select * from RewardRest where RestID=@restId";
        _cmd = new SqliteCommand(sql, ConnectDB._conn);
        // The id is bound as a parameter, passed as a string, rather than joined into the SQL
        // text.
        _cmd.Parameters.AddWithValue("@restId", IDRes.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {

            rewardGems = _reader.GetInt32(1);
            rewardCoins = _reader.GetInt32(2);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }

    void OnEnable()
    {
        // The reward is loaded before the texts below are set, so they show the values for the
        // current IDRes.
        LoadReward();

        this.transform.localPosition = Vector3.zero;
        this.imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(this.imgBlack, 0);
        this.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
            .OnComplete(() =>
            {
                this.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                this.imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
            });
        TextCoins.text = rewardCoins + "";
        TextGems.text = rewardGems + "";
    }

    void Start()
    {
        // Registered once in Start, so each OK press schedules one more reveal.
        this.btnOK.onClick.AddListener(this.Reward);
    }

    public void Reward()
    {
        ObjReward.SetActive(true);
        // Invoke calls ShowReward by name, so renaming that method would silently stop the reveal.
        Invoke("ShowReward", 2.5f);
    }

    public void OnClickCloseButton()
    {
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // The reward is granted only inside OnComplete, after the shrink finishes.
        base.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            ManageLevel.Instance.moveAvatar();
            // Stores the gem count from before the reward is added.
            GameSetting.Current_Gems_Temp = GameConstan.GetGem();
            GameConstan.AddGem(this.rewardGems, false);
			GameConstan.AddCoin(this.rewardCoins, false);
            TopBarMap.Instance.UpdateCoinsGemEffect();
            // Only IDRestaurant values 1 to 4 set a congratulation flag. Any other value sets
            // none.
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    PlayerPrefs.SetInt("CongratulationRes1", 1);
                    break;
                case 2:
                    PlayerPrefs.SetInt("CongratulationRes2", 1);
                    break;
                case 3:
                    PlayerPrefs.SetInt("CongratulationRes3", 1);
                    break;
                case 4:
                    PlayerPrefs.SetInt("CongratulationRes4", 1);
                    break;
            }
            // Unlocks the next restaurant only if it exists and has no Levels_ key yet. For
            // example, IDRestaurant 2 sets Levels_3 to 1 if it is missing, and IDRestaurant 4 sets
            // nothing.
            if (GameSetting.IDRestaurant + 1 <= 4)
            {
                if (!PlayerPrefs.HasKey("Levels_" + (GameSetting.IDRestaurant + 1)))
                {
                    PlayerPrefs.SetInt("Levels_" + (GameSetting.IDRestaurant + 1), 1);
                }
            }
            UIMapHandle.Instance.loading.gameObject.SetActive(true);
            UIMapHandle.Instance.loading.StartLoading((int)GameSetting.SceneLoading.InSideMap);
            // The panel is destroyed rather than hidden, so it cannot be reopened.
            Destroy(base.gameObject);
        });
        
    }


    private void ShowReward()
    {
        // The box moves up to local y 90, pops to 1.4 and back to 1, taking 0.2 s per step. These
        // tweens have no SetUpdate, so they run on scaled time.
        groupReward.gameObject.transform.DOLocalMoveY(90f, 0.2f, false).OnComplete(() =>
        {
            groupReward.gameObject.transform.DOScale(new Vector3(1.4f, 1.4f, 1), 0.2f).OnComplete(() =>
            {
                groupReward.gameObject.transform.DOScale(new Vector3(1f, 1f, 1), 0.2f).OnComplete(() =>
                {
                });
            });
        });
        AudioManage.instance.PlayCongrat();
        this.ShowStepRewardAd();
    }
    /// <summary>
    /// Shows the coin and gem groups with amounts prefixed by "+", then the claim button.
    /// </summary>
    private void ShowStepRewardAd()
    {
        groupcoin.SetActive(true);
        txtRewardCoin.text = "+" + rewardCoins;
        groupGem.SetActive(true);
        txtRewardGem.text = "+" + rewardGems;
        btnClam.SetActive(true);
    }
}

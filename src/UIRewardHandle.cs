/*
 * Shows a coin reward popup for restaurant upgrade milestones and pays the coins out when the
 * player confirms. An upgrade screen calls one of the public OnRewardUpgrade methods with a reward
 * type from 1 to 3. That call stores the type in idtype, reads the coin amount from the
 * UpgradeReward table into reward, and starts the reveal tweens, which end by showing the OK
 * button. The OK handler records the claim under a key picked by whichever upgrade popup has a
 * live Instance, credits the coins and hides this object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;

public class UIRewardHandle : MonoBehaviour {

    [SerializeField] private Text txtNumCoinIAP;
    [SerializeField] private Text txtNumGemIAP;
    [SerializeField] private GameObject PopupRewardIAP;

    [SerializeField] private GameObject groupCoin;
    [SerializeField] private GameObject groupGem;
    [SerializeField] private GameObject groupReward;

    [SerializeField] private Spine.Unity.SkeletonGraphic box;
    [SerializeField] private Button btnOK;

    SqliteCommand _cmd;
    SqliteCommand _cmd1;
    SqliteDataReader _reader;
    SqliteDataReader _reader1;

    string path = "";
    /// <summary>
    /// Coin amount read by OnLoadReward, shown on the label and credited when the player claims it.
    /// </summary>
    int reward;
    /// <summary>
    /// Reward type from the last OnRewardProgress call; on claim it picks which of the three
    /// REWARD_UPGRADE keys is set.
    /// </summary>
    int idtype;

    void Start() {
        OnSettingButtons();
    }

    private void OnSettingButtons() {
        btnOK.onClick.AddListener(OnClickClaimButton);
    }

    private void OnClickClaimButton() {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        btnOK.gameObject.SetActive(false);
        // Reinitializing the skeleton returns the box animation to its starting pose for the next
        // reveal.
        box.Initialize(true);
        groupCoin.SetActive(false);
        groupGem.SetActive(false);
        // A zero duration snaps groupReward back to y -65 at once, the point ShowStep2 later
        // tweens it up from.
        groupReward.transform.DOLocalMoveY(-65, 0).SetUpdate(true);
        
        // Only the first popup with a live Instance is handled. UIUpgradeBBQ clears its Instance
        // in OnDisable, so its branch runs only while it is enabled and UIUpgradeHandle.Instance
        // is null. Clearing isClosePopup re-enables that popup's close button, and an idtype
        // outside 1 to 3 sets no key.
        if (UIUpgradeHandle.Instance) {
            UIUpgradeHandle.Instance.isClosePopup = false;
            switch (idtype) {
                case 1:
                    UserDataUtils.SetInt("BURGER_REWARD_UPGRADE_1", 1);
                    break;
                case 2:
                    UserDataUtils.SetInt("BURGER_REWARD_UPGRADE_2", 1);
                    break;
                case 3:
                    UserDataUtils.SetInt("BURGER_REWARD_UPGRADE_3", 1);
                    break;
            }
        }
        else if (UIUpgradeBBQ.Instance) {
            UIUpgradeBBQ.Instance.isClosePopup = false;
            switch (idtype) {
                case 1:
                    UserDataUtils.SetInt("BBQ_REWARD_UPGRADE_1", 1);
                    break;
                case 2:
                    UserDataUtils.SetInt("BBQ_REWARD_UPGRADE_2", 1);
                    break;
                case 3:
                    UserDataUtils.SetInt("BBQ_REWARD_UPGRADE_3", 1);
                    break;
            }
        }
        else  if (UIUpgradeSeafood.Instance) {
            UIUpgradeSeafood.Instance.isClosePopup = false;
            switch (idtype) {
                case 1:
                    UserDataUtils.SetInt("SEAFOOD_REWARD_UPGRADE_1", 1);
                    break;
                case 2:
                    UserDataUtils.SetInt("SEAFOOD_REWARD_UPGRADE_2", 1);
                    break;
                case 3:
                    UserDataUtils.SetInt("SEAFOOD_REWARD_UPGRADE_3", 1);
                    break;
            }
        } else if (UIUpgradeSteakHouse.Instance) {
            UIUpgradeSteakHouse.Instance.isClosePopup = false;
            switch (idtype) {
                case 1:
                    UserDataUtils.SetInt("STEAKHOUSE_REWARD_UPGRADE_1", 1);
                    break;
                case 2:
                    UserDataUtils.SetInt("STEAKHOUSE_REWARD_UPGRADE_2", 1);
                    break;
                case 3:
                    UserDataUtils.SetInt("STEAKHOUSE_REWARD_UPGRADE_3", 1);
                    break;
            }
        }
        // Gems are passed as 0, so only coins are credited.
        AddCoinsGem(reward, 0);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// SetUpdate(true) makes the tweens ignore Time.timeScale, so the 2.5 second scale-in still
    /// plays while the game is paused; ShowStep2 runs when it completes.
    /// </summary>
    public void OnShowRewardEffect() {
        PopupRewardIAP.SetActive(true);
        PopupRewardIAP.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(delegate {
            ShowStep2();
        });
    }

    /// <summary>
    /// The group moves to y 69, grows to 1.3 and shrinks back to 1 in 0.2 s each, so the OK button
    /// appears about 0.6 s after this starts.
    /// </summary>
    private void ShowStep2() {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        groupCoin.SetActive(true);
        txtNumCoinIAP.text = "+" + reward;
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        groupReward.transform.DOLocalMoveY(69, 0.2f).SetUpdate(true).OnComplete(delegate {
            groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate {
                groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(delegate {
                    btnOK.gameObject.SetActive(true);
                });
            });
        });
    }
    /// <summary>
    /// With the map UI present, coins go through GameSetting.UpdateCoinGemEffect and the early
    /// return skips the direct GameConstan credits.
    /// </summary>
    private void AddCoinsGem(int _coins, int _gems) {
        if (UIMapHandle.Instance != null) {
            GameSetting.UpdateCoinGemEffect(_coins, 0);
            return;
        }
        GameConstan.AddCoin(_coins); 
        GameConstan.AddGem(_gems); 
    }

    /*-----------------------------------SET UP DATA REWARD-----------------------------------*/
    private void OnRewardProgress(int rewardType) {    
        // idtype is set before the switch, so a type outside 1 to 3 still changes it while reward
        // and the label keep their previous values.
        idtype = rewardType;
        switch (rewardType) {
            case 1:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 2:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 3:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
        }
    }
    /// <summary>
    /// Same steps as OnRewardProgress; the claim key is later chosen by which upgrade popup is
    /// open, not by which of these methods ran.
    /// </summary>
    private void OnRewardProgressBBQ(int rewardType) {
        idtype = rewardType;
        switch (rewardType) {
            case 1:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 2:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 3:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
        }
    }
    private void OnRewardProgressSeafood(int rewardType) {
        idtype = rewardType;
        switch (rewardType) {
            case 1:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 2:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 3:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;

        }
    }
    private void OnRewardProgressSteakHouse(int rewardType) {
        idtype = rewardType;
        switch (rewardType) {
            case 1:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 2:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
            case 3:
                reward = OnLoadReward(rewardType);
                txtNumCoinIAP.text = "+" + reward;
                break;
        }
    }
    /*----------------------------ON LOAD REWARD FROM DATABASE BASE ON TYPE----------------------------*/
    private int OnLoadReward(int type) {
        // Reads the UpgradeReward row with ID 1 and takes the integer at ordinal type. With SELECT
        // *, type 1 reads the second column and type 3 the fourth. Each row read overwrites
        // Reward, and if no row matches the result stays 0.
        int Reward = 0;
        ConnectDB.Connect();
        string queryString = "SELECT * FROM UpgradeReward WHERE ID='" + 1 + "'";
        _cmd = new SqliteCommand(queryString, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read()) {
            Reward = _reader.GetInt32(type);
        }
        // Command, reader and the shared connection are released here, so each call opens the
        // connection anew through ConnectDB.Connect.
        _cmd.Dispose();
        _reader.Close();
        ConnectDB._conn.Close();
        return Reward;
    }

   
    public void onShowReward() {
        OnShowRewardEffect();
    }
    /// <summary>
    /// Callers activate this object before calling, as UIUpgradeBBQ.OnClickGiftButton does.
    /// </summary>
    public void OnRewardUpgrade(int type) {
        OnRewardProgress(type);
        onShowReward();
    }
    public void OnRewardUpgradeBBQ(int type) {
        OnRewardProgressBBQ(type);
        onShowReward();
    }
    public void OnRewardUpgradeSeafood(int type) {
        OnRewardProgressSeafood(type);
        onShowReward();
    }
    public void OnRewardUpgradeSteakHouse(int type) {
        OnRewardProgressSteakHouse(type);
        onShowReward();
    }
}

/*
 * Drives one outfit card in a burger-restaurant decorate screen, for the character whose id (13 to
 * 18) sits in modelCharacter. Start and every later re-enable run OnInitData, which loads price,
 * bonus value and unlock level from the SQLite table Upgrade_2 into modelCharacter. It then picks
 * the locked, for-sale or bought layout. The buy, use and preview handlers change saved game data
 * and currency, then call OnInitData again so the card redraws from the new state. Choosing an
 * outfit stores its bonus under a UserDataUtils key, and the key named by TYPE_USE_BURGER tells
 * which kind of bonus is active.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Mono.Data.Sqlite;

public class CharacterBurger : MonoBehaviour
{
    public ModelCharacter modelCharacter;
    private SqliteCommand _cmd;
    private SqliteDataReader _reader;
    private Tween tween;
    public Button btnOnClick;
    public Button btnBuy;
    /// <summary>
    /// Set once Start has run, so OnEnable only refreshes cards that were already set up and leaves
    /// the first setup to Unity's own Start call.
    /// </summary>
    bool isStart;
    private void OnEnable()
    {
        if (isStart)
        {
            Start();
        }
    }
    private string path = "";
    private void Start()
    {
        OnInitData(modelCharacter.id);
        // Id 13 is recorded as bought on every start, so the first outfit is always owned without
        // a purchase.
        GameSupport.GameData.OnSaveBoughtCharacter(13);
        isStart = true;
        btnOnClick.onClick.AddListener(() => { OnClickShowFashion(modelCharacter.id); });
    }

    public void OnInitData(int id)
    {
        // Ids outside 13 to 18 match no case, so the card is left as it is. The format strings get
        // modelCharacter.data as {0}; 13 and 14 pass no text, so their description is empty.
        switch (id)
        {
            case 13:
                OnSetData(13);
                break;
            case 14:
                OnSetData(14);
                break;
            case 15:
                OnSetData(15, I2.Loc.LocalizationManager.GetTranslation("Decorate2") + ": \n+{0}%");
                break;
            case 16:
                OnSetData(16, I2.Loc.LocalizationManager.GetTranslation("Decorate2") + ": \n+{0}%");
                break;
            case 17:
                OnSetData(17, I2.Loc.LocalizationManager.GetTranslation("Decorate3") + ": \n+{0}%");
                break;
            case 18:
                OnSetData(18, I2.Loc.LocalizationManager.GetTranslation("Decorate5") + ": \n+{0}%");
                break;
        }
    }

    private void OnSetData(int id, string description = "")
    {
        int level = GameSupport.GameData.OnGetLevel();
        // Id 13 skips the database load and all lock checks and is always shown as bought, with
        // whatever values modelCharacter already holds.
        if (id == 13)
        {
            OnShowBought(description);
            return;
        }
        else
        {
            OnLoadData(id);
        }

        // The level lock only applies when GameSetting.IDRestaurant is 1. In other restaurants an
        // unbought outfit goes straight to the for-sale layout. Example: level 3, unlockAt 5, not
        // bought gives the locked layout; the same outfit once bought shows as bought at any
        // level.
        if (GameSetting.IDRestaurant == 1)
        {
            if (level < modelCharacter.unlockAt && !GameSupport.GameData.IsBoughtCharacter(id))
            {
                OnShowLock(description);
                return;
            }
        }

        if (GameSupport.GameData.IsBoughtCharacter(id))
        {
            OnShowBought(description);
        }
        else
        {
            OnShowUnLock(description);
        }

    }

    private void OnShowLock(string description)
    {
        modelCharacter.imgItem.gameObject.SetActive(true);
        btnBuy.gameObject.SetActive(false);
        modelCharacter.imgGem.gameObject.SetActive(false);
        modelCharacter.imgCoin.gameObject.SetActive(false);
        modelCharacter.txtLock.gameObject.SetActive(true);
        modelCharacter.txtDescription.gameObject.SetActive(false);
        // The lock text is the translated label plus the level from the database, e.g. the label
        // followed by " 5".
        modelCharacter.txtLock.text = I2.Loc.LocalizationManager.GetTranslation("Unlockatlevel") + " " + modelCharacter.unlockAt;
        // The description is formatted while still hidden, so it is ready once the card unlocks.
        modelCharacter.txtDescription.text = string.Format(description, modelCharacter.data);
    }

    private void OnShowUnLock(string description)
    {
        // Each price icon appears only for a positive price, so an outfit sold for gems alone
        // shows no coin icon.
        if (modelCharacter.coinPrice <= 0)
        {
            modelCharacter.imgCoin.SetActive(false);
        }
        else
        {
            modelCharacter.imgCoin.SetActive(true);
            modelCharacter.txtCoin.text = "" + modelCharacter.coinPrice;
        }
        if (modelCharacter.gemPrice <= 0)
        {
            modelCharacter.imgGem.SetActive(false);

        }
        else
        {
            modelCharacter.imgGem.SetActive(true);
            modelCharacter.txtGem.text = "" + modelCharacter.gemPrice;

        }
        btnBuy.gameObject.SetActive(true);
        modelCharacter.txtLock.gameObject.SetActive(false);
        modelCharacter.txtDescription.gameObject.SetActive(true);
        modelCharacter.txtDescription.text = string.Format(description, modelCharacter.data);
    }

    private void OnShowBought(string description)
    {
        modelCharacter.imgCoin.gameObject.SetActive(false);
        modelCharacter.imgGem.gameObject.SetActive(false);

        // The stored in-use value plus 12 is compared with this card's id, so a stored 1 matches
        // id 13 and a stored 3 matches id 15.
        if (GameSupport.GameData.OnGetUseCharacter() + 12 == modelCharacter.id)
        {
            OnUse();
        }
        btnBuy.gameObject.SetActive(false);
        // Moves the description to a fixed local position because bought cards hide the buy button
        // and price icons.
        modelCharacter.txtDescription.transform.localPosition = new Vector3(64, -60, 0);
        modelCharacter.txtDescription.text = string.Format(description, modelCharacter.data);
    }

    void OnBuySuccess(int id)
    {
        AudioManage.instance.PlayUpgrade();
        // The buy button stays disabled until OnEndEffect turns it back on.
        btnBuy.enabled = false;
        // Redraws the card at once; because IsBoughtCharacter is now true, it takes the bought
        // layout.
        OnInitData(id);
    }

    /// <summary>
    /// Returns null, so it does not serve as a tween callback; calling it only turns the buy button
    /// back on.
    /// </summary>
    DG.Tweening.TweenCallback OnEndEffect()
    {
        btnBuy.enabled = true;
        return null;
    }


    void OnClickUseButton(int id)
    {
        AudioManage.instance.PlayButtonClick();
        switch (id)
        {
            // Ids 13 and 14 delete TYPE_USE_BURGER, so no bonus type is active. Ids 15 and 16
            // store a speed bonus, 17 a customer-patience bonus and 18 a tips bonus, each with
            // modelCharacter.data as the value.
            case 13:
                GameSupport.GameData.OnSetUseCharacter(id);
                OnUse();
                UserDataUtils.DeleteKey("TYPE_USE_BURGER");
                MyFirebaseTracking.UseCharactor(id, "Fashion_1");
                break;
            case 14:
                GameSupport.GameData.OnSetUseCharacter(id);
                OnUse();
                UserDataUtils.DeleteKey("TYPE_USE_BURGER");
                MyFirebaseTracking.UseCharactor(id, "Fashion_2");
                break;
            case 15:
                GameSupport.GameData.OnSetUseCharacter(id);
                UserDataUtils.SetFloat("DELTA_SPEED_CHARACTER_BURGER", modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_SPEED_CHARACTER_BURGER");
                OnUse();
                MyFirebaseTracking.UseCharactor(id, "Fashion_3");
                break;
            case 16:
                GameSupport.GameData.OnSetUseCharacter(id);
                UserDataUtils.SetFloat("DELTA_SPEED_CHARACTER_BURGER", modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_SPEED_CHARACTER_BURGER");
                OnUse();
                MyFirebaseTracking.UseCharactor(id, "Fashion_4");
                break;
            case 17:
                GameSupport.GameData.OnSetUseCharacter(id);
                UserDataUtils.SetFloat("DELTA_CUSTOMER_PATIENCE_BURGER", modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_CUSTOMER_PATIENCE_BURGER");
                OnUse();
                MyFirebaseTracking.UseCharactor(id, "Fashion_5");
                break;
            case 18:
                GameSupport.GameData.OnSetUseCharacter(id);
                OnUse();
                UserDataUtils.SetFloat("DELTA_TIPS_BURGER", modelCharacter.data);
                UserDataUtils.SetString("TYPE_USE_BURGER", "DELTA_TIPS_BURGER");
                MyFirebaseTracking.UseCharactor(id, "Fashion_6");
                break;

        }
    }

    private void OnSetTypeUse(GameSupport.TYPE_USE typeUse)
    {
    }

    public void OnClickBuyButton(int id)
    {
        AudioManage.instance.PlayButtonClick();
        // Nothing is saved or charged unless OnCheckPrice passes. Id 13 has no case here, so it
        // cannot be bought through this method.
        if (!OnCheckPrice()) return;
        switch (id)
        {
            case 14:
                GameSupport.GameData.OnSaveBoughtCharacter(id);
                // The card redraws before the coins and gems are taken, then the top bar shows the
                // new totals. Both prices are taken, and either may be 0.
                OnBuySuccess(id);
                GameConstan.AddCoin(-modelCharacter.coinPrice);
                GameConstan.AddGem(-modelCharacter.gemPrice);
                TopBarMap.Instance.UpdateCoinsGemEffect();
                break;
            case 15:
                GameSupport.GameData.OnSaveBoughtCharacter(id);
                OnBuySuccess(id);
                GameConstan.AddCoin(-modelCharacter.coinPrice);
                GameConstan.AddGem(-modelCharacter.gemPrice);
                TopBarMap.Instance.UpdateCoinsGemEffect();
                break;
            case 16:
                GameSupport.GameData.OnSaveBoughtCharacter(id);
                OnBuySuccess(id);
                GameConstan.AddCoin(-modelCharacter.coinPrice);
                GameConstan.AddGem(-modelCharacter.gemPrice);
                TopBarMap.Instance.UpdateCoinsGemEffect();
                break;
            case 17:
                GameSupport.GameData.OnSaveBoughtCharacter(id);
                OnBuySuccess(id);
                GameConstan.AddCoin(-modelCharacter.coinPrice);
                GameConstan.AddGem(-modelCharacter.gemPrice);
                TopBarMap.Instance.UpdateCoinsGemEffect();
                break;
            case 18:
                GameSupport.GameData.OnSaveBoughtCharacter(id);
                OnBuySuccess(id);
                GameConstan.AddCoin(-modelCharacter.coinPrice);
                GameConstan.AddGem(-modelCharacter.gemPrice);
                TopBarMap.Instance.UpdateCoinsGemEffect();
                break;
        }
    }

    public void OnClickShowFashion(int id)
    {
        AudioManage.instance.PlayButtonClick();
        if (GameSupport.GameData.IsBoughtCharacter(id))
        {
            // The select button appears only for an outfit that is owned and not already in use.
            if (GameSupport.GameData.OnGetUseCharacter() + 12 != id)
                UIDecorateHandle.Instance.btnSelect.gameObject.SetActive(true);
            else UIDecorateHandle.Instance.btnSelect.gameObject.SetActive(false);
        }
        else
        {
            UIDecorateHandle.Instance.btnSelect.gameObject.SetActive(false);
        }
        // The decorate handler is passed this card's id and model. The light is then turned on for
        // this card.
        UIDecorateHandle.Instance.IDModel = id;
        UIDecorateHandle.Instance.OnUnUseCharacter(modelCharacter);
        modelCharacter.imgLight.gameObject.SetActive(true);
        // Animation names do not follow the id order: 13 plays "fashion4", 14 to 16 play
        // "fashion1" to "fashion3", 17 plays "default" and 18 plays "fashion5".
        switch (id)
        {
            case 13:
                modelCharacter.OnPlayAnim("fashion4", true);
                break;
            case 14:
                modelCharacter.OnPlayAnim("fashion1", true);
                break;
            case 15:
                modelCharacter.OnPlayAnim("fashion2", true);
                break;
            case 16:
                modelCharacter.OnPlayAnim("fashion3", true);
                break;
            case 17:
                modelCharacter.OnPlayAnim("default", true);
                break;
            case 18:
                modelCharacter.OnPlayAnim("fashion5", true);
                break;

        }
    }

    bool OnCheckPrice()
    {
        int coin = GameConstan.GetCoin();
        int gem = GameConstan.GetGem();
        // Passes only when both coins and gems cover their prices. Example: 100 coins and 0 gems
        // pass a price of 100 coins and 0 gems.
        bool check = !(coin < modelCharacter.coinPrice || gem < modelCharacter.gemPrice);
        if (!check)
        {
            // When coins are short, only the coin purchase screen opens, even if gems are short as
            // well. The map top bar is used first, and TopBar is the fallback.
            if (coin < modelCharacter.coinPrice)
            {
                if (TopBarMap.Instance)
                {
                    TopBarMap.Instance.BuyCoinsUpgrade();
                }
                else
                {
                    if(TopBar.instance)
                        TopBar.instance.BuyCoins();
                }
            }
            else
            {
                if(TopBarMap.Instance)
                TopBarMap.Instance.BuyGemsUpgrade();
                else
                {
                        if(TopBar.instance)
                    TopBar.instance.BuyGems();
                }
            }

        }
        return check;
    }

    private float OnCalculateSpeed()
    {
        // A data value of 1 gives no speed change. Otherwise data is a percentage of
        // Common.TimeWalkChar, e.g. data 20 and TimeWalkChar 5 give 1.
        if (modelCharacter.data == 1) return 0;
        return Common.TimeWalkChar * (modelCharacter.data / 100f);
    }

    void OnLoadData(int id)
    {
        ConnectDB.Connect();
        string query = "SELECT * FROM Upgrade_2 WHERE IdProduct=@id";
        _cmd = new SqliteCommand(query, ConnectDB._conn);
        // The id is bound as a string parameter, not pasted into the SQL.
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _reader = _cmd.ExecuteReader();
        // If several rows match, the last one's values win. If none match, modelCharacter keeps
        // its earlier values.
        while (_reader.Read())
        {
            // Columns are read by position: 2 is the bonus value, 3 the coin price, 4 the unlock
            // level, 5 the name and 6 the gem price.
            modelCharacter.name = _reader.GetString(5);
            modelCharacter.coinPrice = _reader.GetInt32(3);
            modelCharacter.gemPrice = _reader.GetInt32(6);
            modelCharacter.data = _reader.GetInt32(2);
            modelCharacter.unlockAt = _reader.GetInt32(4);
        }
        _reader.Close();
        // The shared connection is closed after each load, so the next call must reconnect through
        // ConnectDB.Connect.
        ConnectDB._conn.Close();
    }

    public void OnUse()
    {
        btnBuy.gameObject.SetActive(false);
        modelCharacter.imgLight.gameObject.SetActive(true);
        modelCharacter.imgUse.gameObject.SetActive(true);
        // Passes this model to the decorate handler after marking the card as in use.
        UIDecorateHandle.Instance.OnUnUseCharacter(modelCharacter);
    }

    /// <summary>
    /// Clears only the in-use marker and light. The buy button and saved in-use value are left as
    /// they are.
    /// </summary>
    public void OnUnUse()
    {
        modelCharacter.imgUse.gameObject.SetActive(false);
        modelCharacter.imgLight.gameObject.SetActive(false);
    }
}

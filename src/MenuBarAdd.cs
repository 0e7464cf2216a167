/*
 * A tappable menu-bar slot. Each tap either cancels a customer selection or adds a destination for
 * the player character. A queuing tap plays a squash tween and appends the slot's index and
 * TypePos to the shared GameSetting queues; only the tap that finds ListId empty starts the move.
 * InitFoodBar picks the slot's icon sprite, scale and offset by food id and restaurant, and
 * EffectMinusCoin spawns a "-3" popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBarAdd : MonoBehaviour
{
    /// <summary>
    /// Prefab for the popup; it must carry a BonusController.
    /// </summary>
    public GameObject CoinsMinus;
    
    /// <summary>
    /// Switched on by every queuing tap; nothing here switches it off.
    /// </summary>
    public GameObject CheckClick;
    public bool isFull;
    public int idFood;
    
    public TypePosChar TypePos;
    
    public Image Img1;
    
    /// <summary>
    /// Four 0.1 s LeanTween steps (about 0.4 s): squash, stretch, squash, then back to scale one.
    /// It assumes the slot rests at scale one.
    /// </summary>
    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(1f, 1.2f, 0), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, new Vector3(1f, 1f, 1), 0.1f);
                });
            });
        });
    }

    /// <summary>
    /// While a customer is selected, the tap only deselects: each selected customer gets
    /// CheckStateAnim, the flag is cleared, and nothing is queued.
    /// </summary>
    public void StartMoveCharacter(int index)
    {
        if (Singleton<GamePlay>.Instance.IsSelectedCustomer)
        {
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                CustomerObject _CusScript = GameSetting.LstCustomerCreate[i];
                if (_CusScript.isSelect == true)
                {
                    _CusScript.CheckStateAnim();
                }
            }
            Singleton<GamePlay>.Instance.IsSelectedCustomer = false;
        }
        else
        {
            OnPlayEffect();
        
            CheckClick.SetActive(true);

            AudioManage.instance.PlayButtonClick();
        
            // Both branches append the same pair. Only the first entry calls MoveCharacter, always
            // with Target.PAYMENT; later taps just queue behind the pending one.
            if (GameSetting.ListId.Count == 0)
            {
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(TypePos);
                Singleton<GamePlay>.Instance.MoveCharacter(index, Target.PAYMENT);
            }
            else if (GameSetting.ListId.Count != 0)
            {
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(TypePos);
            }
        
            // Set on every queuing tap, so GamePlay holds the most recent slot's type.
            Singleton<GamePlay>.Instance.TypePos = TypePos;
        }
    }

    /// <summary>
    /// SetParent with worldPositionStays false lets local position zero centre the popup on this
    /// slot. The text is fixed at "-3".
    /// </summary>
    public void EffectMinusCoin()
    {
        GameObject eCoin1 = Instantiate(CoinsMinus);
        eCoin1.transform.SetParent(transform, false);
        eCoin1.transform.localPosition = new Vector3(0, 0, 0);
        eCoin1.transform.localScale = Vector3.one;
        eCoin1.GetComponent<BonusController>().textCoin.text = "-3";
    }

    /// <summary>
    /// Img1 is always activated, but only listed ids get a sprite; others (such as id 7 in
    /// restaurant 2) keep the old one. SetNativeSize runs before scaling, so the factors apply to
    /// each sprite's own pixel size.
    /// </summary>
    public void InitFoodBar(int id)
    {
        idFood = id;
        if (GameSetting.IDRestaurant == 2)
        {
            Img1.gameObject.SetActive(true);
            switch (id)
            {
                case 0:
                    Img1.sprite = ManageSprite.LstSprBurger[4];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 15, 0);
                    break;
                case 1:
                    Img1.sprite = ManageSprite.LstSprCoffee[1];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.4f;
                    Img1.transform.localPosition = new Vector3(12f, 18, 0);
                    break;
                case 2:
                    Img1.sprite = ManageSprite.LstSprBurger[6];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 19, 0);
                    break;
                case 3:
                    Img1.sprite = ManageSprite.LstSprBurger[5];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 16, 0);
                    break;
                case 4:
                    Img1.sprite = ManageSprite.LstSprBurger[7];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 19, 0);
                    break;
                case 5:
                    Img1.sprite = ManageSprite.LstSprHotdog[5];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.6f;
                    Img1.transform.localPosition = new Vector3(3.5f, 6, 0);
                    break;
                case 6:
                    Img1.sprite = ManageSprite.LstSprHotdog[6];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.6f;
                    Img1.transform.localPosition = new Vector3(3.5f, 6, 0);
                    break;
                case 8:
                    Img1.sprite = ManageSprite.SprPotato;
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one;
                    Img1.transform.localPosition = new Vector3(3.5f, 20, 0);
                    break;
                case 9:
                    Img1.sprite = ManageSprite.SprMuffin;
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.5f;
                    Img1.transform.localPosition = new Vector3(3.5f, 22, 0);
                    break;
                case 10:
                    Img1.sprite = ManageSprite.SprSnack;
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.8f;
                    Img1.transform.localPosition = new Vector3(3.5f, 17, 0);
                    break;
            }
        }
        else
        {
            // Outside restaurant 2, only id 0 gets an icon, the first BBQ meat sprite.
            Img1.gameObject.SetActive(true);
            if (id == 0)
            {
                Img1.sprite = ManageSprite.LstSprBBQMeat[0];
                Img1.SetNativeSize();
                Img1.transform.localScale = Vector3.one * 0.3f;
                Img1.transform.localPosition = new Vector3(3.5f, 15, 0);
            }
        }
    }
}

using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coin bubble of a paying customer: 1 and 2 are the bar slots, 3 to 6 the chairs. The bill and
/// the tip go into the level's coins; a bar customer leaves once the bubble has shown.
/// </summary>
public class ClickCoin : MonoBehaviour
{
    public int id;
    public int NumCoins;
    public int NumCoinsTIP;
    public Text txtCoins;
    public CustomerObject ObjCustomer;

    public void ClickBubbleCoins()
    {
        int total = NumCoins + NumCoinsTIP;
        NumCoins = 0;
        NumCoinsTIP = 0;
        if (!ObjCustomer)
        {
            ObjCustomer = GetComponentInParent<CustomerObject>();
        }
        gameObject.SetActive(true);
        if (txtCoins)
        {
            txtCoins.text = "+" + total;
        }
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack);

        // Credited as StarEffect's flying coins credit on arrival.
        GameSetting.Coins_Tip += total;
        GameSetting.Current_Coins += total;
        if (TopBar.instance)
        {
            TopBar.instance.updateProgressCoin();
        }
        if (TutorialHC.Instance)
        {
            TutorialHC.Instance.OnCustomerPaid();
        }
        StartCoroutine(HideBubble());
    }

    private IEnumerator HideBubble()
    {
        yield return new WaitForSeconds(1f);
        if (ObjCustomer && (id == 1 || id == 2))
        {
            ObjCustomer.LestDoneServe();
        }
        gameObject.SetActive(false);
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cupcake button of the level map. It appears once the cupcake is unlocked (level 10), shows how
/// many cupcakes the player holds, and hands out the first ones at the end of the cupcake tutorial.
/// </summary>
public class UICupcakeBtnHandle : MonoBehaviour
{
    public GameObject cupcakeBtn;
    public Text cupcakeNumberTxt;
    public GameObject cupcakePopup;
    // Cupcakes given when the tutorial's receive button is pressed.
    public int numberReceive = 3;
    public static UICupcakeBtnHandle Instance { get; set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Start()
    {
        checkUpgradeCupcake();
    }

    /// <summary>
    /// Refreshes the button after anything that changes the player's stock.
    /// </summary>
    public void checkUpgradeCupcake()
    {
        if (cupcakeBtn)
            cupcakeBtn.SetActive(PlayerPrefs.HasKey("UNLOCK_CUPCAKE_MAP"));
        if (cupcakeNumberTxt)
            cupcakeNumberTxt.text = "" + PlayerPrefsX.GetInt("cupcake_number", 0);
    }

    public void onReceiveCupcakeBtnClick()
    {
        UserDataUtils.SetInt("cupcake_number", PlayerPrefsX.GetInt("cupcake_number", 0) + numberReceive);
        checkUpgradeCupcake();
        if (cupcakePopup)
            cupcakePopup.SetActive(true);
    }
}

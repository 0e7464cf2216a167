/*
 * Drives a panel that compares a saved snapshot, kept as strings under PlayerPrefs keys ending in
 * "Temp", with the current game values. Start fills two columns of text: the snapshot and the live
 * values. LoadServer copies the snapshot into GameSetting and then loads the menu scene.
 * SaveCurrent writes the live values to the PlayerData row whose fbID matches the stored UserId,
 * one column per call, and then hides the panel.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;          

public class SaveGG : MonoBehaviour {

    public ProcessLoading Loading;

    public Text numLevel1;
    public Text numLevel2;
    public Text numCoin1;
    public Text numCoin2;
    public Text numGem1;
    public Text numGem2;

    void Start()
    {
        Debug.Log("SaveGG Start");
        // The "1" texts show the stored snapshot and the "2" texts show the current values, so the
        // player can compare the two before choosing.
        numLevel1.text = "Level " + PlayerPrefs.GetString("Num_LevelTemp");
        numCoin1.text = PlayerPrefs.GetString("coinsTemp");
        numGem1.text = PlayerPrefs.GetString("gemsTemp");

        numLevel2.text = GameSetting.Num_Levels.ToString();
        // Coins and gems come from GameConstan getters, not from GameSetting.PlayerCoins or
        // PlayerGems, which are the fields LoadServer writes.
        numCoin2.text = GameConstan.GetCoin().ToString();
        numGem2.text = GameConstan.GetGem().ToString();
    }

    public void LoadServer()
    {
        Debug.Log("SaveGG LoadServer");
        // int.Parse throws on text that is empty or not a number, so every Temp key must hold an
        // integer string; an exception stops the method before the scene load.
        GameSetting.Num_Levels = int.Parse(PlayerPrefs.GetString("Num_LevelTemp"));
        GameSetting.PlayerCoins = int.Parse(PlayerPrefs.GetString("coinsTemp"));
        GameSetting.PlayerGems = int.Parse(PlayerPrefs.GetString("gemsTemp"));
        GameSetting.Current_Likes = int.Parse(PlayerPrefs.GetString("heartTemp"));
        GameSetting.Pan_Burger_Up = int.Parse(PlayerPrefs.GetString("panBurgerTemp"));
        GameSetting.Pan_Hotdog_Up = int.Parse(PlayerPrefs.GetString("panHotdogTemp"));
        // Some snapshot keys differ from their fields: Machine_Soda_Up comes from
        // machineCoffeeTemp and Machine_Fried_Up from machinePotatoTemp. SaveCurrent writes these
        // same fields to the MachineCoffee and MachinePotato columns.
        GameSetting.Machine_Soda_Up = int.Parse(PlayerPrefs.GetString("machineCoffeeTemp"));
        GameSetting.Machine_Fried_Up = int.Parse(PlayerPrefs.GetString("machinePotatoTemp"));
        // Microware_Up comes from microwaveTemp, and SaveCurrent writes it to the Microwave
        // column.
        GameSetting.Microware_Up = int.Parse(PlayerPrefs.GetString("microwaveTemp"));
        GameSetting.Bun_Burger_Up = int.Parse(PlayerPrefs.GetString("bunBurgerTemp"));
        GameSetting.Meat_Up = int.Parse(PlayerPrefs.GetString("meatTemp"));
        GameSetting.Lectuce_Up = int.Parse(PlayerPrefs.GetString("lectuceTemp"));
        GameSetting.Tomato_Up = int.Parse(PlayerPrefs.GetString("tomatoTemp"));
        GameSetting.Bun_Hotdog_Up = int.Parse(PlayerPrefs.GetString("bunHotdogTemp"));
        GameSetting.Sausage_Up = int.Parse(PlayerPrefs.GetString("sausageTemp"));
        // Chetkup_Up comes from kectchupTemp but is written to the Ketchup column, so the key and
        // the column name differ.
        GameSetting.Chetkup_Up = int.Parse(PlayerPrefs.GetString("kectchupTemp"));  
        GameSetting.Pizza_up = int.Parse(PlayerPrefs.GetString("pizzaTemp"));
        // Fried_Up comes from potatoTemp and is written back to the Potato column.
        GameSetting.Fried_Up = int.Parse(PlayerPrefs.GetString("potatoTemp"));
        GameSetting.Cupcake_Up = int.Parse(PlayerPrefs.GetString("cupcakeTemp"));
        GameSetting.Snack_Up = int.Parse(PlayerPrefs.GetString("snackTemp"));
        GameSetting.Coffee_Up = int.Parse(PlayerPrefs.GetString("coffeeTemp"));

        // The loading object is activated before StartLoading is called on it.
        Loading.gameObject.SetActive(true);
        Loading.StartLoading(GameConstan.id_scene_menu);
    }

    public void SaveCurrent()
    {
        // Each call targets the PlayerData row whose fbID equals the stored UserId and sets one
        // column. There are 21 calls in all, matching the 21 values LoadServer restores.
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Level", GameSetting.Num_Levels.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Coins", GameConstan.GetCoin().ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Gems", GameConstan.GetGem().ToString(), true);
        // Heart is read through GameConstan.GetHeart, while LoadServer restores it into
        // GameSetting.Current_Likes.
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Heart", GameConstan.GetHeart().ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "PanBurger", GameSetting.Pan_Burger_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "PanHotdog", GameSetting.Pan_Hotdog_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "MachineCoffee", GameSetting.Machine_Soda_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "MachinePotato", GameSetting.Machine_Fried_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Microwave", GameSetting.Microware_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "BunBurger", GameSetting.Bun_Burger_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Meat", GameSetting.Meat_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Lectuce", GameSetting.Lectuce_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Tomato", GameSetting.Tomato_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "BunHotdog", GameSetting.Bun_Hotdog_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Sausage", GameSetting.Sausage_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Ketchup", GameSetting.Chetkup_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Pizza", GameSetting.Pizza_up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Potato", GameSetting.Fried_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Cupcake", GameSetting.Cupcake_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Snack", GameSetting.Snack_Up.ToString(), true);
        CloudConnectorCore.UpdateObjects("PlayerData", "fbID", PlayerPrefs.GetString("UserId"), "Coffee", GameSetting.Coffee_Up.ToString(), true);
        // The panel is hidden right after the updates are issued; nothing here waits for them to
        // complete.
        this.gameObject.SetActive(false);
    }
}

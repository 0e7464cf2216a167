/*
 * Sets up OneSignal push notifications when the scene starts and turns opened notifications into
 * in-game rewards or screen requests. Start clears three static flags, keeps the first instance
 * and then builds the OneSignal init with handlers for received and opened notifications. Both
 * handlers return at once while a GameManage or GamePlay instance exists. An opened notification
 * carrying "gems" or "coins" grants that amount and shows a popup. One carrying "iap" or "upgrade"
 * only raises a static flag for other code to read.
 */
using System.Collections.Generic;
using TheNextFlow.UnityPlugins;
using UnityEngine;

public class OneSignalOnLoadScene : MonoBehaviour
{
    public static OneSignalOnLoadScene instance;
    public static bool showGemsIAPScreen;
    public static bool showCoinsIAPScreen;
    public static bool showUpgradeScreen;
    /// <summary>
    /// Text describing the last notification received or opened; InitializeOneSignal resets it to
    /// null.
    /// </summary>
    static string extraMessage = null;
    // Use this for initialization
    void Start()
    {
        // Static flags outlive this component, so clearing them here drops any screen request left
        // over from an earlier notification.
        showGemsIAPScreen = false;
        showCoinsIAPScreen = false;
        showUpgradeScreen = false;

        // Only the first component becomes instance, but every one still runs InitializeOneSignal
        // below.
        if (instance == null)
        {
            instance = this;
        }

        InitializeOneSignal();
    }

    public void InitializeOneSignal()
    {
        extraMessage = null;

        // Enables the auto prompt and in-app launch URLs, and shows notifications that arrive
        // while the app is in focus as an in-app alert.
        OneSignal.UnityBuilder builder = OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", null)
          .Settings(new Dictionary<string, bool>() {
          {
            "kOSSettingsAutoPrompt",
            true
          },
          {
            "kOSSettingsInAppLaunchURL",
            true
          }
          }).
          HandleNotificationOpened(HandleNotificationOpened).
          HandleNotificationReceived(HandleNotificationReceived).
          InFocusDisplaying(OneSignal.OSInFocusDisplayOption.InAppAlert);
        // The handlers and settings chained above take effect only when EndInit is called.
        builder.EndInit();
    }

    static void HandleNotificationReceived(OSNotification notification)
    {
        // Unity's bool conversion is true while the object exists and has not been destroyed, so
        // nothing is recorded during menu or gameplay managers' lifetime.
        if (GameManage.Instance || GamePlay.Instance)
        {
            return;
        }

        OSNotificationPayload payload = notification.payload;
        string message = payload.body;
        Dictionary<string, object> additionalData = payload.additionalData;

        extraMessage = "Notification received with text: " + message;
    }

    public static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
        if (GameManage.Instance || GamePlay.Instance)
        {
            return;
        }

        OSNotificationPayload payload = result.notification.payload;
        Dictionary<string, object> additionalData = payload.additionalData;
        string message = payload.body;
        string actionId = result.action.actionID;

        extraMessage = "Notification opened with text: " + message;

        // Only the first matching key counts, in the order gems, coins, iap, upgrade.
        if (additionalData != null)
        {
            if (additionalData.ContainsKey("gems"))
            {
                message = "You have received " + additionalData["gems"] + " gems.";
                // int.Parse throws if the value is not an integer; a value of "50" adds 50 gems.
                GameConstan.AddGem(int.Parse(additionalData["gems"].ToString()), true);
            }
            else if (additionalData.ContainsKey("coins"))
            {
                message = "You have received " + additionalData["coins"] + " coins.";
                GameConstan.AddCoin(int.Parse(additionalData["coins"].ToString()), true);
            }
            else if (additionalData.ContainsKey("iap"))
            {
                string value = additionalData["iap"].ToString();
                // Any iap value other than "gems" or "coins" sets no flag.
                if (value.Equals("gems"))
                {
                    showGemsIAPScreen = true;
                }
                else if (value.Equals("coins"))
                {
                    showCoinsIAPScreen = true;
                }
            }
            else if (additionalData.ContainsKey("upgrade"))
            {
                showUpgradeScreen = true;
            }

            // The popup appears only for gem or coin grants, showing the text built above, e.g.
            // "You have received 50 gems."; its OK callback does nothing.
            if (additionalData.ContainsKey("gems") || additionalData.ContainsKey("coins"))
            {
                MobileNativePopups.OpenAlertDialog("Congratulations!", message, "OK", () =>
                {
                });
            }
        }
    }
}

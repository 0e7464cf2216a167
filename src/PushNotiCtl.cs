/*
 * Starts OneSignal at Start with a handler for received notifications, shows notifications that
 * arrive while the app has focus as system notifications, and exposes the last started instance.
 */
using UnityEngine;

public class PushNotiCtl : MonoBehaviour
{
    private int isNotifi;
    public static PushNotiCtl Instance { get; private set; }

    void Start()
    {
        Instance = this;
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER")
                         .HandleNotificationReceived(CallBack)
                         .EndInit();
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

    }

    private void CallBack(OSNotification noti)
    {
        // The handler copies the payload body into a local variable.
        var messege = noti.payload.body;
    }
}

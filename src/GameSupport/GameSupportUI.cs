using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace GameSupport
{
    /// <summary>
    /// Shared popup animation figures and small UI helpers. A popup opens with
    /// DOScale(startScale, timeStart) then DOScale(realScale, timeStart2) while its black backdrop
    /// fades to fadeAmount in timeFade, and closes with DOScale(endScale, timeClose). The digits in
    /// the other names are their values (timeStart15 = 0.15 s, startScale1101 = 1.1, 1.1, 1).
    /// </summary>
    public static class GameSupportUI
    {
        public static Vector3 zeroScale = Vector3.zero;
        public static Vector3 startScale = new Vector3(1.1f, 1.1f, 1f);
        public static Vector3 realScale = Vector3.one;
        public static Vector3 endScale = Vector3.zero;
        public static Vector3 startScale1101 = new Vector3(1.1f, 1.1f, 1f);
        public static Vector3 startScale10797 = new Vector3(1.07f, 0.97f, 1f);

        public static float timeStart = 0.25f;
        public static float timeStart2 = 0.2f;
        public static float timeStart3 = 0.3f;
        public static float timeStart15 = 0.15f;
        public static float timeStart005 = 0.05f;
        public static float timeClose = 0.2f;
        public static float timeClose3 = 0.3f;
        public static float timeClose15 = 0.15f;

        public static float timeFade = 0.2f;
        public static float fadeAmount = 0.7f;
        public static float fadeAmount0 = 0f;
        public static float fadeAmount1 = 1f;

        /// <summary>
        /// Sets only the alpha of the image's colour, before it is faded in.
        /// </summary>
        public static void OnSetAlphaImage(this Image img, float alpha)
        {
            Color color = img.color;
            color.a = alpha;
            img.color = color;
        }

        public static bool OnGetNetworkStatus()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        /// <summary>
        /// Counts the label from one number to another over the duration, also while paused.
        /// </summary>
        public static void OnPlayCountEffect(int from, int to, float duration, Text txt)
        {
            int value = from;
            DOTween.To(() => value, x => value = x, to, duration).SetUpdate(true).OnUpdate(() =>
            {
                txt.text = value.ToString();
            }).OnComplete(() =>
            {
                txt.text = to.ToString();
            });
        }

        public static void OnLogEvent(string eventName, int value)
        {
            MyFirebase.getInstance().TrackEvent(eventName, new Dictionary<string, object> { { "value", value } });
        }
    }
}

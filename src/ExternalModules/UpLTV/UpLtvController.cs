/*
 * Drives the Polymer ad SDK for rewarded videos and interstitials and reports each ad event to
 * MyFirebaseTracking. Start waits 20 seconds, then initSDK registers the SDK callbacks, settles
 * the privacy-consent step and starts the ad SDK, either directly or from a consent callback. The
 * show methods store the caller's completion delegate and the ad place name in shared fields. The
 * SDK's later callbacks read those fields, so each event is tagged with the most recently
 * requested place, and the delegate runs when the ad closes. Audio is muted while an ad shows and
 * set back to full volume on close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ExternalModules.UpLTV
{
    public class UpLtvController : Singleton<UpLtvController>
    {
        /// <summary>
        /// Guards callback registration. It is set after the guarded block, so the privacy and init
        /// steps below still run on every initSDK call.
        /// </summary>
        private bool inited = false;
        public String KEY_REWARD_VIDEO_ANDROID = "tk_rewarded_video_android";
        public String KEY_REWARD_VIDEO_IOS = "tk_rewarded_video_ios";
        public String KEY_INTERSTITIAL_ANDROID = "tk_interstitial_android";
        public String KEY_INTERSTITIAL_IOS = "tk_interstitial_ios";

        /// <summary>
        /// Completion delegates stored by the show methods and invoked by the close callbacks. They
        /// stay set after running.
        /// </summary>
        public Action<bool> m_OnVideoFinish;
        public Action m_OnInterstitialFinish;
        /// <summary>
        /// Place names stamped onto analytics events by the SDK callbacks. Because they are static,
        /// they hold the last place requested by any caller.
        /// </summary>
        public static string InterstitialAdName = "Default";
        public static string RewardVideAdPlace = "Default";
        /// <summary>
        /// Set by the reward-given callback, passed to the video delegate on close, then reset, so
        /// each close reports whether that showing granted a reward.
        /// </summary>
        bool rewardedDidGiven = false;
        IEnumerator Start()
        {
            // Initialization begins 20 seconds after Start runs.
            yield return new WaitForSeconds(20);

            initSDK();
        }

        private void initSDK()
        {

            if (!inited)
            {
                Polymer.UPSDK.UPSDKInitFinishedCallback = actionForSdkInitFinish;
                Polymer.UPSDK.UPInterstitialDidClickCallback = actionForInterstitialDidClick;
                Polymer.UPSDK.UPInterstitialDidCloseCallback = actionForInterstitialDidClose;
                Polymer.UPSDK.UPInterstitialDidShowCallback = actionForInterstitialDidShow;
                Polymer.UPSDK.UPBannerDidShowCallback = actionForSdkBannerDidShow;
                Polymer.UPSDK.UPBannerDidClickCallback = actionForSdkBannerDidClick;
                Polymer.UPSDK.UPBannerDidRemoveCallback = actionForSdkBannerRemove;

                Polymer.UPSDK.UPRewardDidOpenCallback = actionForSdkRewardDidOpen;
                Polymer.UPSDK.UPRewardDidClickCallback = actionForSdkRewardDidClick;
                Polymer.UPSDK.UPRewardDidCloseCallback = actionForSdkRewardDidClose;
                Polymer.UPSDK.UPRewardDidGivenCallback = actionForSdkRewardDidGiven;
                Polymer.UPSDK.UPRewardDidAbandonCallback = actionForSdkRewardDidAbandon;

                Polymer.UPSDK.UPExitAdDidShowCallback = actionForSdkExitAdDidShow;
                Polymer.UPSDK.UPExitAdDidClickCallback = actionForSdkExitAdDidClick;
                Polymer.UPSDK.UPExitAdDidClickMoreCallback = actionForSdkExitAdDidClickMore;
                Polymer.UPSDK.UPExitAdOnExitCallback = actionForSdkExitAdOnExit;
                // The exit-cancel event is routed to the same handler as exit, so both only log.
                Polymer.UPSDK.UPExitAdOnCancelCallback = actionForSdkExitAdOnExit;
            }

            inited = true;
            // A status of 0 or Failed sends the SDK to ask whether the user is in the EU, and
            // initialization then continues in isEuropeanUserCallback. Any other status
            // initializes at once.
            Polymer.UPConstant.UPAccessPrivacyInfoStatusEnum status = Polymer.PolyBaseApi.getAccessPrivacyInfoStatus();
            if ((int)status == 0 ||
            status == Polymer.UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusFailed)
            {
                Polymer.PolyBaseApi.isEuropeanUnionUser(isEuropeanUserCallback);
            }
            else
            {
                Polymer.PolyBaseApi.initPolyAdSDK(2);
            }




            // Load callbacks are registered on every call, outside the inited guard.
            Polymer.PolyBaseApi.setIntersitialLoadCallback(KEY_INTERSTITIAL_ANDROID, actionForIntsLoadSuccess, actionForIntsLoadFail);
            Polymer.PolyBaseApi.setRewardVideoLoadCallback(actionForRewardLoadSuccess, actionForRewardLoadFail);

        }
        /// <summary>
        /// EU users go through the consent notice before initialization; all other users are
        /// initialized directly.
        /// </summary>
        void isEuropeanUserCallback(bool result, string msg)
        {
            if (result)
            {
                Polymer.PolyBaseApi.notifyAccessPrivacyInfoStatus(accessPrivacyInforCallback);
            }
            else
            {
                Polymer.PolyBaseApi.initPolyAdSDK(2);
            }
        }
        /// <summary>
        /// Initializes the SDK whatever consent result comes back; the result is only logged.
        /// </summary>
        void accessPrivacyInforCallback(Polymer.UPConstant.UPAccessPrivacyInfoStatusEnum result, string msg)
        {
            Polymer.PolyBaseApi.initPolyAdSDK(2);
            Debug.LogError("===> accessPrivacyInforCallback Event result: " + result + "," + msg);
        }

        /// <summary>
        /// Shows an interstitial for AdPlace and runs action when it closes, or at once when the ad
        /// is skipped. With an Interstitial_Min_Level of 3, a player whose Levels_1 is 3 gets no ad
        /// while level 4 may; an unset level counts as 0.
        /// </summary>
        public void showInterstitial(Action action, string AdPlace)
        {
            // Players at or below the minimum level, or with ads switched off, see no interstitial;
            // the callback runs at once, as if the ad had closed.
            if (PlayerPrefs.GetInt("Levels_1", 0) <= GameSetting.Interstitial_Min_Level || GameSetting.State_Ads != 1)
            {
                if (action != null)
                    action();
                return;
            }
            // Any stored NoAds key skips the ad, whatever its value.
            if (PlayerPrefs.HasKey("NoAds"))
            {
                if (action != null)
                    action();
                return;
            }
            InterstitialAdName = AdPlace;
            MyFirebaseTracking.ViewAdsInterstitial("Load_" + InterstitialAdName);
            // A null action leaves the earlier delegate in place, and that delegate then runs when
            // this ad closes.
            if (action != null)
                m_OnInterstitialFinish = action;
            Polymer.PolyBaseApi.showIntersitialAd(KEY_INTERSTITIAL_ANDROID);
        }
        /// <summary>
        /// Shows a rewarded video. action receives true only if the reward-given callback fired
        /// before the close. No level or NoAds check applies here.
        /// </summary>
        public void showRewardVideo(Action<bool> action, string AdPlace)
        {
            if (GameSetting.popupLoadAds == null)
            {
                GameSetting.InitLoadAds(5f);
            }
            if (action != null)
                m_OnVideoFinish = action;
            RewardVideAdPlace = AdPlace;
            MyFirebaseTracking.ClickViewRewardAds("Load_" + RewardVideAdPlace);
            Polymer.PolyBaseApi.showRewardAd(KEY_REWARD_VIDEO_ANDROID);
        }
        #region EXIT_AD
        /// <summary>
        /// The exit-ad handlers only log.
        /// </summary>
        void actionForSdkExitAdDidShow(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidShow Callback");
        }
        void actionForSdkExitAdDidClick(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidClick Callback");
        }
        void actionForSdkExitAdDidClickMore(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidClickMore Callback");
        }
        void actionForSdkExitAdOnExit(string msg)
        {
            Debug.Log("===> actionForSdkExitAdOnExit Callback");
        }
        void actionForSdkExitAdDidOnCancel(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidOnCancel Callback");
        }
        #endregion

        #region  INTERSTITIAL_AD


        /// <summary>
        /// Load results are only logged; the show methods do not wait on them.
        /// </summary>
        void actionForIntsLoadFail(string placeId, string msg)
        {
            Debug.LogError("===> actionForIntsLoadFail Callback at: " + placeId);
        }
        void actionForIntsLoadSuccess(string placeId, string msg)
        {
            Debug.LogError("===> actionForIntsLoadSuccess Callback at: " + placeId);
        }

        #endregion

        #region  REWARD_VIDEO_AD

        void actionForRewardLoadFail(string placeId, string msg)
        {
            Debug.LogError("===> actionForRewardLoadFail Callback at: " + placeId);
        }
        void actionForRewardLoadSuccess(string placeId, string msg)
        {
            Debug.LogError("===> actionForRewardLoadSuccess Callback at: " + placeId);
        }


        /// <summary>
        /// Mutes all audio while the video plays; the close handler restores it.
        /// </summary>
        void actionForSdkRewardDidOpen(string placeId, string msg)
        {

            AudioListener.volume = 0;
            Debug.LogError("===> actionForSdkRewardDidOpen Callback at: " + placeId);
            MyFirebaseTracking.ClickViewRewardAds("Open_" + RewardVideAdPlace);
        }
        void actionForSdkRewardDidClick(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkRewardDidClick Callback at: " + placeId);
            MyFirebaseTracking.ClickViewRewardAds("Click_" + RewardVideAdPlace);
        }
        /// <summary>
        /// Order matters here: open, then given, then close reports true to the delegate. A close
        /// with no prior given reports false. The volume is set to 1 rather than to any earlier
        /// level.
        /// </summary>
        void actionForSdkRewardDidClose(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkRewardDidClose Callback at: " + placeId);
            AudioListener.volume = 1;

            if (m_OnVideoFinish != null)
            {
                m_OnVideoFinish(rewardedDidGiven);
            }
            rewardedDidGiven = false;
            MyFirebaseTracking.ClickViewRewardAds("Close_" + RewardVideAdPlace);
        }

        void actionForSdkRewardDidGiven(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkRewardDidGiven Callback at: " + placeId);
            rewardedDidGiven = true;
            MyFirebaseTracking.ClickViewRewardAds("Reward_" + RewardVideAdPlace);
        }

        /// <summary>
        /// Abandon only logs. rewardedDidGiven stays false, so the close reports no reward.
        /// </summary>
        void actionForSdkRewardDidAbandon(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkRewardDidAbandon Callback at: " + placeId);
        }
        #endregion
        #region BANNER_AD
        /// <summary>
        /// The banner callbacks only log.
        /// </summary>
        void actionForSdkBannerRemove(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkBannerRemove Callback at: " + placeId);
        }
        void actionForSdkBannerDidClick(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkBannerDidClick Callback at: " + placeId);
        }
        void actionForSdkBannerDidShow(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkBannerDidShow Callback at: " + placeId);
        }
        #endregion
        #region INIT
        /// <summary>
        /// The init result is only logged; nothing in this class waits for it.
        /// </summary>
        void actionForSdkInitFinish(bool result, string msg)
        {
            Debug.LogError("===> actionForSdkInitFinish Callback r: " + result + ", msg: " + msg);
        }
        #endregion
        #region INTERSTITIAL
        /// <summary>
        /// Uses the same mute-on-show, restore-on-close pairing as the rewarded video.
        /// </summary>
        void actionForInterstitialDidShow(string placeId, string msg)
        {
            AudioListener.volume = 0;
            Debug.LogError("===> actionForInterstitialDidShow Callback at: " + placeId);
            MyFirebaseTracking.ViewAdsInterstitial("Show_" + InterstitialAdName);
        }
        void actionForInterstitialDidClick(string placeId, string msg)
        {
            Debug.LogError("===> actionForInterstitialDidClick Callback at: " + placeId);
            MyFirebaseTracking.ViewAdsInterstitial("Click_" + InterstitialAdName);
        }
        /// <summary>
        /// Runs the stored interstitial delegate, which takes no reward flag and is not cleared
        /// afterwards.
        /// </summary>
        void actionForInterstitialDidClose(string placeId, string msg)
        {
            AudioListener.volume = 1;
            Debug.LogError("===> actionForInterstitialDidClose Callback at: " + placeId);
            if (m_OnInterstitialFinish != null)
            {
                m_OnInterstitialFinish();
            }
        }
        #endregion


        public void getPathWithSetConfigurationFile()
        {

        }
    }
}

// Stands in for the UPLTV (Polymer) ads SDK for Unity. Initialisation succeeds; an ad is always ready and
// plays at once: a reward ad reports open, reward given and close, an interstitial show and close, each
// through the UPSDK callback fields the game set (none fires where the game set none).
using System;

namespace Polymer
{
	public class UPConstant
	{
		public enum UPAccessPrivacyInfoStatusEnum { UPAccessPrivacyInfoStatusUnknown, UPAccessPrivacyInfoStatusAccepted, UPAccessPrivacyInfoStatusFailed }
	}

	public class UPSDK
	{
		public static Action<bool, string> UPSDKInitFinishedCallback;
		public static Action<string, string> UPInterstitialDidShowCallback;
		public static Action<string, string> UPInterstitialDidClickCallback;
		public static Action<string, string> UPInterstitialDidCloseCallback;
		public static Action<string, string> UPBannerDidShowCallback;
		public static Action<string, string> UPBannerDidClickCallback;
		public static Action<string, string> UPBannerDidRemoveCallback;
		public static Action<string, string> UPRewardDidOpenCallback;
		public static Action<string, string> UPRewardDidClickCallback;
		public static Action<string, string> UPRewardDidCloseCallback;
		public static Action<string, string> UPRewardDidGivenCallback;
		public static Action<string, string> UPRewardDidAbandonCallback;
		public static Action<string> UPExitAdDidShowCallback;
		public static Action<string> UPExitAdDidClickCallback;
		public static Action<string> UPExitAdDidClickMoreCallback;
		public static Action<string> UPExitAdOnExitCallback;
		public static Action<string> UPExitAdOnCancelCallback;
	}

	public class PolyBaseApi
	{
		static UPConstant.UPAccessPrivacyInfoStatusEnum privacyStatus = UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusUnknown;

		public static UPConstant.UPAccessPrivacyInfoStatusEnum getAccessPrivacyInfoStatus()
		{
			return privacyStatus;
		}

		// No user here is in the European Union.
		public static void isEuropeanUnionUser(Action<bool, string> callback)
		{
			if (callback != null) callback(false, "");
		}

		public static void notifyAccessPrivacyInfoStatus(Action<UPConstant.UPAccessPrivacyInfoStatusEnum, string> callback)
		{
			privacyStatus = UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusAccepted;
			if (callback != null) callback(privacyStatus, "");
		}

		public static void initPolyAdSDK(int zone)
		{
			if (UPSDK.UPSDKInitFinishedCallback != null) UPSDK.UPSDKInitFinishedCallback(true, "");
		}

		/// <summary>
		/// Calls success at once and never calls fail, while the real SDK reports only after the ad
		/// has loaded.
		/// </summary>
		public static void setIntersitialLoadCallback(string cpPlaceId, Action<string, string> success, Action<string, string> fail)
		{
			if (success != null) success(cpPlaceId, "");
		}

		public static void setRewardVideoLoadCallback(Action<string, string> success, Action<string, string> fail)
		{
			if (success != null) success("", "");
		}

		public static void showIntersitialAd(string cpPlaceId)
		{
			Fire(UPSDK.UPInterstitialDidShowCallback, cpPlaceId);
			Fire(UPSDK.UPInterstitialDidCloseCallback, cpPlaceId);
		}

		public static void showRewardAd(string cpPlaceId)
		{
			// Open, reward given and close fire one after another inside this call, while the real
			// SDK reports them as the user watches the video.
			Fire(UPSDK.UPRewardDidOpenCallback, cpPlaceId);
			Fire(UPSDK.UPRewardDidGivenCallback, cpPlaceId);
			Fire(UPSDK.UPRewardDidCloseCallback, cpPlaceId);
		}

		static void Fire(Action<string, string> callback, string cpPlaceId)
		{
			if (callback != null) callback(cpPlaceId, "");
		}
	}
}

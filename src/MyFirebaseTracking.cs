/*
 * Reports gameplay, store, ad, tutorial and purchase events to the project's Firebase wrapper, and
 * also sends purchases to AppsFlyer. Almost every event carries the same context, the global
 * level, the restaurant id, the restaurant-level id and the active scene name. Level events build
 * their names from the restaurant id and the formatted restaurant level, so each restaurant level
 * is counted as its own event. LevelStart and LevelComplete also set the LAST_LEVEL and MAX_LEVEL
 * user properties through SetUserProperties.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;

public static class MyFirebaseTracking {
	
	public static void FirstInteraction()
	{
	}

	/// <summary>
	/// Turns a build-settings path into a bare scene name, e.g. "Assets/Scenes/Map.unity" becomes
	/// "Map". A path with no '.' makes Substring throw.
	/// </summary>
	static string SceneNameFromIndex (int BuildIndex)
	{
		string path = SceneUtility.GetScenePathByBuildIndex(BuildIndex);
		int slash = path.LastIndexOf ('/');
		string name = path.Substring (slash + 1);
		int dot = name.LastIndexOf ('.');
		return name.Substring (0, dot);
	}
	
	
	public static void ScreenVisit(int SceneIndex)
	{
		
		string sceneName = SceneNameFromIndex (SceneIndex);
		
		// Screens are tracked by scene name rather than by build index.
		MyFirebase.getInstance().TrackScreen(sceneName);
	}

	public static void LevelStartShowTarget(Dictionary<string, object> param)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		// A null param is replaced with a new dictionary. A caller's dictionary is changed in
		// place, and the four context keys overwrite any entries with the same names.
		if (param == null) param = new Dictionary<string, object>();
		param["level"] = GameSetting.Num_Levels;
		param["res_id"] = GameSetting.IDRestaurant;
		param["res_level_id"] = GameSetting.NumLevel_Res;
		param["sceneName"] = sceneName;
		
		// The event name is the prefix, the restaurant id, an underscore and the restaurant level
		// as GameSetting.GetLevelTrackingFormat formats it. With IDRestaurant 2 it starts
		// "LevelStartShowTarget_2_".
		MyFirebase.getInstance().TrackEvent("LevelStartShowTarget_" + GameSetting.IDRestaurant + "_"+ GameSetting.GetLevelTrackingFormat(GameSetting.NumLevel_Res) , param);
	}

	public static void LevelStart(Dictionary<string, object> param)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		if (param == null) param = new Dictionary<string, object>();
		param["level"] = GameSetting.Num_Levels;
		param["res_id"] = GameSetting.IDRestaurant;
		param["res_level_id"] = GameSetting.NumLevel_Res;
		param["sceneName"] = sceneName;
		
		MyFirebase.getInstance().TrackEvent("LevelStart_" + GameSetting.IDRestaurant + "_"+ GameSetting.GetLevelTrackingFormat(GameSetting.NumLevel_Res), param);
		
		// LAST_LEVEL is set on every start, even when the level is lower than before.
		SetUserProperties("LAST_LEVEL", ""+GameSetting.Num_Levels);
	}
	
	public static void LevelFail(Dictionary<string, object> param)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		if (param == null) param = new Dictionary<string, object>();
		param["level"] = GameSetting.Num_Levels;
		param["res_id"] = GameSetting.IDRestaurant;
		param["res_level_id"] = GameSetting.NumLevel_Res;
		param["sceneName"] = sceneName;
		
		MyFirebase.getInstance().TrackEvent("LevelFail_" + GameSetting.IDRestaurant + "_"+ GameSetting.GetLevelTrackingFormat(GameSetting.NumLevel_Res), param);
	}

	public static void EndLevel(Dictionary<string, object> param)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		if (param == null) param = new Dictionary<string, object>();
		param["level"] = GameSetting.Num_Levels;
		param["res_id"] = GameSetting.IDRestaurant;
		param["res_level_id"] = GameSetting.NumLevel_Res;
		param["sceneName"] = sceneName;
		
		MyFirebase.getInstance().TrackEvent("EndLevel_" + GameSetting.IDRestaurant + "_"+ GameSetting.GetLevelTrackingFormat(GameSetting.NumLevel_Res), param);
	}

	public static void LevelComplete(Dictionary<string, object> param)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		if (param == null) param = new Dictionary<string, object>();
		param["level"] = GameSetting.Num_Levels;
		param["res_id"] = GameSetting.IDRestaurant;
		param["res_level_id"] = GameSetting.NumLevel_Res;
		param["sceneName"] = sceneName;
		
		MyFirebase.getInstance().TrackEvent("LevelComplete_" + GameSetting.IDRestaurant + "_"+ GameSetting.GetLevelTrackingFormat(GameSetting.NumLevel_Res), param);
		
		// MAX_LEVEL only rises. It is read from PlayerPrefs with a default of 0 and is rewritten,
		// along with the user property, only when Num_Levels is higher. For example, a stored 7
		// and a completed level 5 leave both unchanged.
		if(PlayerPrefs.GetInt("MAX_LEVEL", 0) < GameSetting.Num_Levels)
		{
			UserDataUtils.SetInt("MAX_LEVEL", GameSetting.Num_Levels);
			SetUserProperties("MAX_LEVEL", ""+GameSetting.Num_Levels);
		}
	}

	public static void LevelQuit(Dictionary<string, object> param)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		if (param == null) param = new Dictionary<string, object>();
		param["level"] = GameSetting.Num_Levels;
		param["res_id"] = GameSetting.IDRestaurant;
		param["res_level_id"] = GameSetting.NumLevel_Res;
		param["sceneName"] = sceneName;
		
		MyFirebase.getInstance().TrackEvent("LevelQuit_" + GameSetting.IDRestaurant + "_"+ GameSetting.GetLevelTrackingFormat(GameSetting.NumLevel_Res), param);
	}

	public static void StoreOpened(string StoreName, bool isPremium)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		Dictionary<string, object> param = new Dictionary<string, object>();
		param["level"] = GameSetting.Num_Levels;
		param["res_id"] = GameSetting.IDRestaurant;
		param["res_level_id"] = GameSetting.NumLevel_Res;
		param["sceneName"] = sceneName;
		
		// StoreOpened builds a new dictionary itself, so unlike the level events it takes no
		// caller parameters.
		param["StoreName"] = StoreName;
		param["isPremium"] = isPremium;
		
		MyFirebase.getInstance().TrackEvent("StoreOpened", param);
	}

	public static void ClickBuyItem(string ItemID, string ItemName, bool isPremium)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		
		MyFirebase.getInstance().TrackEvent("ClickBuyItem", new Dictionary<string, object>
                    {
                       	{"level",GameSetting.Num_Levels},
                       	{"res_id", GameSetting.IDRestaurant },
                    	{"res_level_id", GameSetting.NumLevel_Res },
                    	{"sceneName",sceneName},
						{"StoreName", ""},
						{"isPremium", isPremium},
						{"item_id" , ItemID},
                       	{"item_name" , ItemName},
						
                    });
	}

	public static void BuyItemSucessfully(string ItemID, string transactionContext, string ItemName, bool isPremium, float price, int isOffer, int gem)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		
		// The Firebase event is sent first, so it is recorded even if the AppsFlyer report below
		// fails.
		MyFirebase.getInstance().TrackEvent("BuyItemSucessfully", new Dictionary<string, object>
                    {
                       	{"level",GameSetting.Num_Levels},
                       	{"res_id", GameSetting.IDRestaurant },
                    	{"res_level_id", GameSetting.NumLevel_Res },
                    	{"sceneName",sceneName},
						{"StoreName", ""},
						{"isPremium", isPremium},
						{"item_id" , ItemID},
                       	{"item_name" , ItemName},
						{"isOffer" , isOffer},
						{"gem" , gem},
						{"price" , price},
                    });
		
		// Reports the purchase to AppsFlyer in USD with quantity 1 and price as revenue text. Any
		// exception is written to the console and not rethrown, so a purchase never fails here.
		try{
			Dictionary<string, string> purchaseEvent = new Dictionary<string, string>();
			purchaseEvent.Add(AFInAppEvents.CURRENCY, "USD");
			purchaseEvent.Add(AFInAppEvents.REVENUE, "" + price);
			purchaseEvent.Add(AFInAppEvents.QUANTITY, "1");
			AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, purchaseEvent);
		}
		catch(System.Exception e)
		{
			System.Console.WriteLine(e);
		}
	}
	
	public static void ShowStarterPack()
	{
		string sceneName = SceneManager.GetActiveScene().name;
		
		MyFirebase.getInstance().TrackEvent("ShowStarterPack", new Dictionary<string, object>
                    {
                       	
						{"level",GameSetting.Num_Levels},
                       	{"res_id", GameSetting.IDRestaurant},
                    	{"res_level_id",GameSetting.NumLevel_Res},
                    	{"sceneName",sceneName},
                    });
	}
	
	public static void CompleteTutorial(string tutorialName)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		// Spaces become underscores in both the event name and the tutorialName parameter, so
		// "Move Chef" is sent as "CompleteTutorial_Move_Chef". A null name throws at Replace.
		tutorialName = tutorialName.Replace(" ", "_");
		MyFirebase.getInstance().TrackEvent("CompleteTutorial_"+tutorialName, new Dictionary<string, object>
                    {
                       	
						{"level",GameSetting.Num_Levels},
                       	{"res_id",GameSetting.IDRestaurant},
                    	{"res_level_id", GameSetting.NumLevel_Res},
                    	{"sceneName",sceneName},
						{"tutorialName", tutorialName},
                    });
	}
	
	
	
	public static void UseBoost(int boost_id)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		
		// The boost id is part of the event name, so boost 3 is counted under its own "UseBoost_3"
		// event.
		MyFirebase.getInstance().TrackEvent("UseBoost_"+boost_id, new Dictionary<string, object>
                    {
                       	
						{"level",GameSetting.Num_Levels},
                       	{"res_id",GameSetting.IDRestaurant},
                    	{"res_level_id", GameSetting.NumLevel_Res},
                    	{"sceneName",sceneName},
						{"boost_id", boost_id},
                    });
	}
	
	public static void UseCharactor(int charactor_id, string fashion)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		// Both ids go into the name as they are, so character 5 with fashion "red" sends
		// "UseCharactor_5_red".
		MyFirebase.getInstance().TrackEvent("UseCharactor_"+charactor_id+"_"+fashion, new Dictionary<string, object>
                    {
                       	
						{"level",GameSetting.Num_Levels},
                       	{"res_id",GameSetting.IDRestaurant},
                    	{"res_level_id", GameSetting.NumLevel_Res},
                    	{"sceneName",sceneName},
						{"fashion", fashion},
						{"charactor_id", charactor_id},
                    });
	}
	
	public static void ViewAdsInterstitial(string ad_name)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		// As with tutorials, spaces in the ad name become underscores before it is used in
		// "InterstitialAds_" plus the name.
		ad_name = ad_name.Replace(" ", "_");
		MyFirebase.getInstance().TrackEvent("InterstitialAds_"+ad_name, new Dictionary<string, object>
                    {
                       	
						{"level",GameSetting.Num_Levels},
                       	{"res_id",GameSetting.IDRestaurant},
                    	{"res_level_id", GameSetting.NumLevel_Res},
                    	{"sceneName",sceneName},
						{"ad_name", ad_name},
                    });
	}
	
	public static void ClickViewRewardAds(string ad_name)
	{
		string sceneName = SceneManager.GetActiveScene().name;
		
		ad_name = ad_name.Replace(" ", "_");
		// Reward-ad clicks are named "RewardAds_" plus the cleaned ad name, the same pattern as
		// interstitials.
		MyFirebase.getInstance().TrackEvent("RewardAds_"+ad_name, new Dictionary<string, object>
                    {
                       	
						{"level",GameSetting.Num_Levels},
                       	{"res_id",GameSetting.IDRestaurant},
                    	{"res_level_id", GameSetting.NumLevel_Res},
                    	{"sceneName",sceneName},
						{"ad_name", ad_name},
                    });
	}
	
	public static void SkipLevel()
	{
		string sceneName = SceneManager.GetActiveScene().name;
		MyFirebase.getInstance().TrackEvent("SkipLevel", new Dictionary<string, object>
                    {
                       	
						{"level",GameSetting.Num_Levels},
                       	{"res_id",GameSetting.IDRestaurant},
                    	{"res_level_id", GameSetting.NumLevel_Res},
                    	{"sceneName",sceneName},
                    });
	}
	
	public static void SetUserProperties(string key, string value)
	{
		// Passes the call straight to the Firebase wrapper and is used by LevelStart and
		// LevelComplete.
		MyFirebase.getInstance().SetUserProperty(key, value);
	}
}

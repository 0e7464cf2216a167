/*
 * Wraps Unity Analytics standard events so gameplay and store code can report them with one call
 * each. Level events use the active scene's name as the level name and attach
 * GameSetting.Num_Levels as "level_index". Store and purchase events choose the premium or soft
 * currency type from a bool flag. FirstInteraction is the only method that keeps state, a flag
 * that keeps it to one send.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public static class AnalyticsController {
	
	public static void FirstInteraction()
	{
		// Sends the event only while PlayerPrefs has no "isFirstInteraction" key, and the flag is
		// recorded through UserDataUtils before the event goes out.
		if(!PlayerPrefs.HasKey("isFirstInteraction")){
			UserDataUtils.SetInt("isFirstInteraction", 1);
			AnalyticsEvent.FirstInteraction( SceneManager.GetActiveScene().name, new Dictionary<string, object>
                    {
                       {"first_interaction",1},
                    });
		}
	}

	/// <summary>
	/// Strips folder and extension from the build-settings path. For example,
	/// "Assets/Scenes/Map.unity" gives slash index 13, then "Map.unity", dot index 3, and so "Map".
	/// A path with no '/' keeps the whole string. A name with no '.', including an empty path,
	/// gives dot = -1 and Substring throws.
	/// </summary>
	static string SceneNameFromIndex (int BuildIndex)
	{
		string path = SceneUtility.GetScenePathByBuildIndex(BuildIndex);
		int slash = path.LastIndexOf ('/');
		string name = path.Substring (slash + 1);
		int dot = name.LastIndexOf ('.');
		return name.Substring (0, dot);
	}
	
	
	/// <summary>
	/// SceneIndex is a build index, not a scene handle, so the name comes from build settings
	/// rather than from a loaded scene.
	/// </summary>
	public static void ScreenVisit(int SceneIndex)
	{
		
		string sceneName = SceneNameFromIndex (SceneIndex);

		AnalyticsEvent.ScreenVisit (sceneName, new Dictionary<string, object>
				{
				   {"screen_name",sceneName}
				});
	}

	public static void LevelStart()
	{
		// Called with whichever scene is active at call time, so it must run before any scene
		// change it reports on.
		AnalyticsEvent.LevelStart ( SceneManager.GetActiveScene().name , new Dictionary<string, object>
                    {
                       {"level_index" , GameSetting.Num_Levels}
                    });
	}
	
	public static void LevelFail()
	{
		AnalyticsEvent.LevelFail (SceneManager.GetActiveScene().name, new Dictionary<string, object>
                    {
                       {"level_index" , GameSetting.Num_Levels}
                    });
	}

	public static void LevelComplete()
	{
		AnalyticsEvent.LevelComplete ( SceneManager.GetActiveScene().name, new Dictionary<string, object>
                    {
                       {"level_index" , GameSetting.Num_Levels}
                    });
	}

	public static void LevelQuit()
	{
		AnalyticsEvent.LevelQuit(SceneManager.GetActiveScene().name, new Dictionary<string, object>
                    {
                       {"level_index" , GameSetting.Num_Levels}
                    });
	}

	public static void StoreOpened(string StoreName, bool isPremium)
	{
		// Both branches send the same payload and differ only in StoreType, Premium when isPremium
		// is true and Soft otherwise.
		if (isPremium)
			AnalyticsEvent.StoreOpened(StoreType.Premium, new Dictionary<string, object>
				{
					{"store_name" , StoreName},
				});
		else
			AnalyticsEvent.StoreOpened(StoreType.Soft, new Dictionary<string, object>
				{
					{"store_name" , StoreName},
				});
	}

	public static void ClickBuyItem(string ItemID, string ItemName, bool isPremium)
	{
		// The item id and name go both into the event's own arguments and into the custom
		// dictionary.
		if (isPremium)
			AnalyticsEvent.StoreItemClick( StoreType.Premium, ItemID, ItemName , new Dictionary<string, object>
                    {
                       {"item_id" , ItemID},
                       {"item_name" , ItemName},
                    });
		else
			AnalyticsEvent.StoreItemClick( StoreType.Soft, ItemID, ItemName , new Dictionary<string, object>
                    {
                       {"item_id" , ItemID},
                       {"item_name" , ItemName},
                    });
	}

	public static void BuyItemSucessfully(string ItemID, string transactionContext, string ItemName, bool isPremium, float price)
	{
		// price is passed as the acquired amount and ItemID as the item id. The three nulls leave
		// the remaining optional fields of the event unset, and only the AcquisitionType differs
		// between branches.
		if (isPremium)
			AnalyticsEvent.ItemAcquired(AcquisitionType.Premium, transactionContext, price, ItemID, null, null,
 								null, new Dictionary<string, object>
                    {
                        {"item_id" , ItemID},
                        {"item_name" , ItemName},
                    });
		else
			AnalyticsEvent.ItemAcquired(AcquisitionType.Soft, transactionContext, price, ItemID, null, null,
								null, new Dictionary<string, object>
                    {
                        {"item_id" , ItemID},
                        {"item_name" , ItemName},
                    });
	}

}

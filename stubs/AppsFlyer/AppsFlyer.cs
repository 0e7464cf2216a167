// Stands in for the AppsFlyer SDK for Unity (global namespace): install and purchase tracking, here a no-op.
using System.Collections.Generic;
using UnityEngine;

public class AFInAppEvents
{
	public const string PURCHASE = "af_purchase";
	public const string REVENUE = "af_revenue";
	public const string CURRENCY = "af_currency";
	public const string QUANTITY = "af_quantity";
}

public class AppsFlyer : MonoBehaviour
{
	public static void setAppsFlyerKey(string key) { }
	public static void setAppID(string appleAppId) { }
	public static void init(string devKey, string callbackObject) { }
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}

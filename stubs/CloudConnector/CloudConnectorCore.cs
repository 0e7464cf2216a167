// Stands in for the Google Sheets connector (CloudConnectorCore, global namespace). Its queries are real
// HTTP: a form POST to CloudConnector.webServiceUrl (the host maps the host name to the local server
// stand-in). The answer is read on the main thread, in a coroutine of a hidden runner object, and
// handed to processedResponseCallback:
//   "OBJ_DATA" + one char + "<type>_ENDTYPE\n" + <json array>  ->  (getObjects, [type], [json array])
//   "OBJ_UPT_OK"                                                ->  (updateObjects, [], [])
// A network error or any other answer is logged and calls back nothing.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

public class CloudConnectorCore : MonoBehaviour
{
	public enum QueryType { updateObjects, getObjects }

	public class CallBackEventProcessed : UnityEvent<QueryType, List<string>, List<string>> { }

	public static CallBackEventProcessed processedResponseCallback = new CallBackEventProcessed();

	static CloudConnectorCore runner;

	public static void GetObjectsByField(string objTypeName, string searchFieldName, string searchValue, bool runtime = true)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		form["action"] = "getObjects";
		form["type"] = objTypeName;
		form["search"] = searchFieldName;
		form[searchFieldName] = searchValue;
		Send(QueryType.getObjects, form);
	}

	public static void UpdateObjects(string objTypeName, string searchFieldName, string searchValue, string fieldNameToUpdate, string updateValue, bool runtime = true)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		form["action"] = "updateObjects";
		form["type"] = objTypeName;
		form["searchField"] = searchFieldName;
		form["searchValue"] = searchValue;
		form["updtField"] = fieldNameToUpdate;
		form["updtValue"] = updateValue;
		Send(QueryType.updateObjects, form);
	}

	static void Send(QueryType query, Dictionary<string, string> fields)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("CloudConnectorCore");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<CloudConnectorCore>();
		}
		WWWForm form = new WWWForm();
		form.AddField("ssid", CloudConnector.spreadsheetId);
		form.AddField("pass", CloudConnector.servicePassword);
		foreach (KeyValuePair<string, string> pair in fields)
		{
			form.AddField(pair.Key, pair.Value ?? "");
		}
		runner.StartCoroutine(runner.Request(query, form));
	}

	IEnumerator Request(QueryType query, WWWForm form)
	{
		UnityWebRequest uwr = UnityWebRequest.Post(CloudConnector.webServiceUrl, form);
		uwr.timeout = (int)CloudConnector.timeOutLimit;
		yield return uwr.SendWebRequest();
		if (uwr.isNetworkError)
		{
			Debug.Log("CloudConnector: " + uwr.error);
			yield break;
		}
		string text = uwr.downloadHandler.text ?? "";
		if (text.StartsWith("OBJ_DATA") && text.Length > "OBJ_DATA".Length)
		{
			string rest = text.Substring("OBJ_DATA".Length + 1);
			int end = rest.IndexOf("_ENDTYPE");
			if (end >= 0)
			{
				List<string> types = new List<string> { rest.Substring(0, end) };
				List<string> data = new List<string> { rest.Substring(end + "_ENDTYPE".Length).Trim() };
				processedResponseCallback.Invoke(query, types, data);
				yield break;
			}
		}
		else if (text.StartsWith("OBJ_UPT_OK"))
		{
			processedResponseCallback.Invoke(query, new List<string>(), new List<string>());
			yield break;
		}
		Debug.Log("CloudConnector: unexpected answer: " + text);
	}
}

// The connector's settings (timeOutLimit in seconds).
public class CloudConnector
{
	public static string webServiceUrl = "https://sheets.example/gsfu";
	public static string spreadsheetId = "";
	public static string servicePassword = "";
	public static float timeOutLimit = 30f;
}

/*
 * Initializes the Facebook SDK on Awake, but only when the internet check passes and the SDK is
 * not yet initialized. The init callback activates the app, sets the share dialog mode and logs
 * two app events, each with a value of 1.0 and a one-entry parameter dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

public class FbInit : MonoBehaviour
{
    void Awake ()
    {
        if (SkeletonIRVExample.HasInternet ()) {
			// Skipping Init when the SDK is already initialized lets this component appear again,
			// for example on a scene reload, without initializing twice.
			if (!FB.IsInitialized) {
				// Initialize the Facebook SDK
				FB.Init (OnInitComplete, OnHideUnity, null);
			}
		}
	}

	private void OnInitComplete ()
	{
		// This runs only after FB.Init has completed, because these calls need an initialized SDK.
		FB.ActivateApp ();

        FB.Mobile.ShareDialogMode = Facebook.Unity.ShareDialogMode.DEFAULT;

        Dictionary<string, object> par = new Dictionary<string, object>();
        par["app_activated"] = "FBActivated";
        FB.LogAppEvent(Facebook.Unity.AppEventName.ActivatedApp, 1.0f, par);

        Dictionary<string, object> par6 = new Dictionary<string, object>();
        par6["Finish_loading_level"] = "Finish_loading_level";
        FB.LogAppEvent("Finish_loading_level", 1.0f, par6);
    }

	private void OnHideUnity (bool isGameShown)
	{
		// The OnHideUnity callback only logs whether the game is visible; it does not pause or
		// resume anything.
		Debug.Log ("Success Response: OnHideUnity Called " + isGameShown);
	}

}

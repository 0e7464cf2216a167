/*
 * Sets up Google Play Games, signs the player in, reports achievement progress and shows the
 * achievements screen. The platform must be configured and activated before sign-in, so both the
 * coroutine path and the signed-out branch of showUIAchievement initialize first and then
 * authenticate. A successful sign-in stores the player name in PlayerPrefs and passes the player's
 * identity to analytics, crash reporting and OneSignal. It then runs an optional callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Firebase.Analytics;
using Fabric.Crashlytics;

public class GGPlayServices : Singleton<GGPlayServices>
{

    public void InitAndSigningToGGPlayService(System.Action<System.Object> callback)
    {
        StartCoroutine(DoInitAndSigningToGGPlayService(callback));
    }
    IEnumerator DoInitAndSigningToGGPlayService(System.Action<System.Object> callback)
    {
        // Yields once so initialization happens on a later frame rather than inside the caller's
        // call.
        yield return new WaitForSeconds(0f);
        InitGGPlayServices();
        SignInGGP();
        if (callback != null)
        {
            if (callback != null)
            {
                // Runs as soon as sign-in has been requested, which can be before authentication
                // finishes, and always receives null.
                callback(null);
            }
        }

        Debug.Log("DoInitAndSigningToGGPlayService Finished ");
    }


    public void InitGGPlayServices()
    {
        Debug.Log("InitGGPlayServices");
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .RequestEmail()
            .RequestServerAuthCode(false)
            .RequestIdToken()
            .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate makes Play Games the platform behind Social, which SignInGGP and
        // updateAchievement call through.
        PlayGamesPlatform.Activate();
    }

    public void SignInGGP(System.Action onSignedIn = null)
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("Singin GGP is " + success.ToString());
            // handle success or failure

            if (success)
            {
				((PlayGamesPlatform)Social.Active).SetGravityForPopups (Gravity.BOTTOM);

                PlayerPrefs.SetString("UserName", PlayGamesPlatform.Instance.localUser.userName);
                // Tracking errors are logged and swallowed, so a failure here still lets
                // onSignedIn run.
                try
                {
                    OneSignal.SetEmail(PlayGamesPlatform.Instance.GetUserEmail());
                    FirebaseAnalytics.SetUserId(PlayGamesPlatform.Instance.GetUserId());
                    Crashlytics.SetUserIdentifier(PlayGamesPlatform.Instance.GetUserId());
                    Crashlytics.SetUserName(PlayGamesPlatform.Instance.GetUserDisplayName());
                    Crashlytics.SetUserEmail(PlayGamesPlatform.Instance.GetUserEmail());

                    Debug.Log("SetParam For All Tracking is OK");
                }
                catch (System.Exception exp)
                {
                    Debug.Log(exp);
                    Debug.Log("SetParam For All Tracking is Error");
                }
                if (onSignedIn != null)
                {
                    onSignedIn();
                }
            }

        });

    }

    public void updateAchievement(string achiID, float process)
    {
        // The progress value is passed through unchanged, and the result is only logged, so
        // failures are not retried.
        Social.ReportProgress (achiID, process, (bool success) => {
            Debug.Log("updateAchievement " + success.ToString());
        });
    }

    public void showUIAchievement()
    {
        if (PlayGamesPlatform.Instance.IsAuthenticated() == true)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        else
        {
            InitGGPlayServices();
            // Sign-in is asynchronous, so the achievements screen opens once it has succeeded.
            SignInGGP(() => PlayGamesPlatform.Instance.ShowAchievementsUI());
        }
    }
}

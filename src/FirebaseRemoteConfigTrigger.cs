/*
 * Polls two public flags each frame; when isFetchedData is set it calls MyFirebase's completion
 * handler once and clears the flag, while the error flag is only logged and cleared.
 */
using UnityEngine;

public class FirebaseRemoteConfigTrigger : MonoBehaviour
{
    public bool isFetchedData;
    public bool isFetchedDataError;

    void Start()
    {
    }
    void Update()
    {
        if (isFetchedData)
        {
            MyFirebase.getInstance().OnFetchDataComplete();
            isFetchedData = false;
            Debug.LogError("isFetchedData");
        }
        if (isFetchedDataError)
        {
            Debug.LogError("Firebase fail ");
            isFetchedDataError = false;
        }
    }

    /// <summary>
    /// Reports the fetch to MyFirebase as failed through its error-status handler.
    /// </summary>
    void StartDownloadTimeout()
    {
        Debug.Log("StartDownloadTimeout");
        MyFirebase.getInstance().OnFetchDataCompleteWithErrorStatus();
        isFetchedDataError = false;
    }
}

/*
 * Keeps one persistent object that subscribes to Firebase Messaging token and message events and
 * logs them. Awake keeps the first instance and destroys later copies. getInstance creates a named
 * object on demand. RegisEventHandle must be called before anything is logged.
 */
using System;
using Firebase.Messaging;
using UnityEngine;

public class FirebaseCloudMessageUtils : MonoBehaviour
{
    public static FirebaseCloudMessageUtils instance;
    void Awake()
    {
        if (instance == null) {
            instance = this;
        } else {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    public static FirebaseCloudMessageUtils getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            go.name = "FirebaseCloudMessageUtils";
            instance = go.AddComponent<FirebaseCloudMessageUtils>();
        }
        return instance;
    }

    public void RegisEventHandle()
    {
        Debug.Log("FirebaseCloudMessageUtils Start");
        // Each call adds the handlers again, so calling it twice logs every event twice.
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
    }

    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        try
        {
            // Only the token's length is logged, with 0 for a null token.
            Debug.Log("Received Registration Token (length " + (token.Token == null ? 0 : token.Token.Length) + ")");
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        try
        {
            Debug.Log("Received a new message from: " + e.Message.From);
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }
    }
}

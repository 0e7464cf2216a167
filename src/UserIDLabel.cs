/*
 * On every enable, writes "UserID :" and the current user ID into the Text on this object.
 */
using UnityEngine;
using UnityEngine.UI;
using ExternalModules.ServerAPI;

public class UserIDLabel : MonoBehaviour
{

    private void OnEnable()
    {
        this.gameObject.GetComponent<Text>().text = "UserID :" + UserDataSyncTask.GetUserID();

    }


}

/*
 * On every enable, waits time seconds, then destroys or only deactivates the object, and can show
 * _uiGoal afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelfDestroy : MonoBehaviour
{
    public float time;
    public bool CheckDestroy;
    public bool loadingOut;
    [SerializeField]
    private GameObject _uiGoal;

    private void OnEnable()
    {
        StartCoroutine(destroy(time));
    }

    IEnumerator destroy(float timeWaits)
    {
        yield return new WaitForSeconds(timeWaits);
        // Deactivating instead lets a later re-enable run OnEnable and restart the timer.
        if(!CheckDestroy)
            Destroy(gameObject);
        else
            gameObject.SetActive(false);
        if (loadingOut  && _uiGoal != null)
        {
            _uiGoal.SetActive(true);
        }
    }
}

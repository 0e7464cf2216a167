/*
 * Moves the butterfly along a named iTween path over 15 seconds at constant speed and hides it
 * when the path ends. ID 1 flies "Fly1" at once, and any other ID waits 30 seconds before flying
 * "Fly2".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButterflyEffect : MonoBehaviour
{
	public int ID;
    // Start is called before the first frame update
    void Start()
    {
        if(ID == 1)
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("path", iTweenPath.GetPath("Fly1"), "time", 15, "easetype", iTween.EaseType.linear, "oncomplete", "OnComplete"));
        }
        else
        {
            StartCoroutine(Play2());
            
        }
    }

    IEnumerator Play2()
    {
        yield return new WaitForSeconds(30);
        // If no gameplay UI instance exists after the wait, the butterfly never moves and stays
        // active.
        if (UIGamePlayHandle.Instance != null)
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("path", iTweenPath.GetPath("Fly2"), "time", 15, "easetype", iTween.EaseType.linear, "oncomplete", "OnComplete"));
        }
    }

    /// <summary>
    /// iTween calls this by name through the "oncomplete" entry at the end of either path.
    /// </summary>
    void OnComplete()
    {
        gameObject.SetActive(false);
    }
}

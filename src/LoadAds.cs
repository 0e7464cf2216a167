/*
 * Destroys its own GameObject after a caller-given number of seconds, waiting in a coroutine so
 * the caller returns at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LoadAds : MonoBehaviour
{

    public void SefDestroyLoad(float timewait)
    {
        StartCoroutine(WaitDestroy(timewait));
    }
    IEnumerator WaitDestroy(float timewait)
    {

        yield return new WaitForSeconds(timewait);
        Destroy(this.gameObject);

    }
}

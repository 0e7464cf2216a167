/*
 * Walks the object between two serialized points with LeanTween. OnEnable runs before Start, so
 * the random start point and walk time are already set when Start waits half a second. Start then
 * moves the object to the opposite point and deactivates it on arrival.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CusAI : MonoBehaviour
{
    [SerializeField] private Transform targetBegin;
    [SerializeField] private Transform targetEnd;
    private int spawnIndex;

    private void OnEnable()
    {
        // Integer Range excludes its upper bound, so this gives 0 or 1. A 1 starts at targetEnd,
        // turned 180 degrees about y.
        spawnIndex = UnityEngine.Random.Range(0, 2);
        if (spawnIndex == 0)
        {
            transform.position = targetBegin.position;
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 180, 0);
            transform.position = targetEnd.position;
        }

        // Integer Range, so the walk takes a whole number of seconds from 15 to 19.
        timeWalk = UnityEngine.Random.Range(15, 20);
    }

    private float timeWalk = 15;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(.5f);
        if (spawnIndex == 0)
        {
            LeanTween.move(this.gameObject, targetEnd.position, timeWalk).setOnComplete(() =>
            {
                this.gameObject.SetActive(false);
            });
        }
        else
        {
            LeanTween.move(this.gameObject, targetBegin.position, timeWalk).setOnComplete(() =>
            {
                this.gameObject.SetActive(false);
            });
        }
    }
}

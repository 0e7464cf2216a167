/*
 * Animates a UI Text from its current number to a target in fixed time steps, then runs an
 * optional callback. SetValue jumps straight to a value. CountTo starts a coroutine that adds an
 * equal share of the difference every stepTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class CountingLabel : MonoBehaviour
{
    public int targetValue;
    public float countValue;
    public float totalCountTime = 1f;
    public float stepTime = 0.1f;
    public bool isGrow = true;
    public float countTime;
    public Text lbCount;
    public System.Action onCountFinish;

    // Use this for initialization
    void Start()
    {
        if (lbCount == null)
        {
            lbCount = GetComponent<Text>();
        }
    }

    public void SetValue(int value)
    {
        countValue = value;
        targetValue = value;
        lbCount.text = "" + value;
    }

    public void CountTo(int target, float timeCount = 1f, System.Action onCountFinish = null)
    {
        this.onCountFinish = onCountFinish;
        isGrow = target > targetValue;
        targetValue = target;
        totalCountTime = timeCount;
        // Times at or below 0.1 are raised to 0.1, so with the default step there is at least one
        // step.
        if (totalCountTime <= 0.1f)
        {
            totalCountTime = 0.1f;
        }
        countTime = 0;
        StartCoroutine(ICountLabel());
    }

    IEnumerator ICountLabel()
    {
        bool finishCount = false;
        float totalPartCount = (totalCountTime / stepTime);
        // For example, 1 second with 0.1-second steps gives 10 parts, so counting from 0 to 50
        // adds 5 per step.
        float stepValue = (targetValue - countValue) / totalPartCount;
        while (!finishCount)
        {
            yield return new WaitForSeconds(stepTime);
            countValue += stepValue;
            countTime += stepTime;
            // Stops on passing the target in the chosen direction or on running out of time, then
            // snaps to the exact target.
            if ((isGrow && countValue >= targetValue) || (!isGrow && countValue <= targetValue) || countTime >= totalCountTime)
            {
                finishCount = true;
                countValue = targetValue;
                countTime = totalCountTime;
            }
            lbCount.text = "" + (int)countValue;
        }
        if (onCountFinish != null)
        {
            onCountFinish.Invoke();
        }
    }
}

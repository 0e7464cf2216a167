/*
 * Deactivates its object 1.1 seconds after each time it is enabled.
 */
using UnityEngine;

public class StopEffect : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("HideEffect", 1.1f);
    }

    void HideEffect()
    {
        gameObject.SetActive(false);
    }
}

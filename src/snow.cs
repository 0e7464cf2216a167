/*
 * Calls DontDestroyOnLoad in Start, so this object survives later scene loads.
 */
using UnityEngine;

public class snow : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(this);
    }
}

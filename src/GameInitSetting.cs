/*
 * Requests a sixty frames-per-second target when the object wakes.
 */
using UnityEngine;

public class GameInitSetting : MonoBehaviour{

    void Awake()
    {
        Application.targetFrameRate = 60;
    }
}

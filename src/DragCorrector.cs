/*
 * Scales the EventSystem drag threshold by screen density, using baseTH pixels at basePPI as the
 * reference density.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragCorrector : MonoBehaviour {
    public int baseTH = 6;
    public int basePPI = 210;
    public int dragTH;

    void Start () {
        // Integer math, so results are truncated: at 420 dpi, 6 * 420 / 210 gives 12.
        dragTH = baseTH * (int) Screen.dpi / basePPI;
        EventSystem eventSystem = GetComponent<EventSystem> ();
        if (eventSystem) {
            eventSystem.pixelDragThreshold = dragTH;
        }
    }
}

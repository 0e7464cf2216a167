using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Press feedback for a button: shrinks it while held. Disabling the component turns it off.
/// </summary>
public class UIButtonHandle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float scalePress = 0.9f;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!enabled)
            return;
        transform.localScale = Vector3.one * scalePress;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }
}

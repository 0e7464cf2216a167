/*
 * Gives a button a press animation. On start it registers a pointer-down entry on the object's
 * EventTrigger. Each press squashes the scale to 0.7, restores it, then wobbles briefly around 1
 * before settling. SetUpdate(true) makes every tween use unscaled time, so the animation still
 * plays when Time.timeScale is zero.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonClickHandle : MonoBehaviour
{
    private EventTrigger eventTrigger;
    Tween tween;
    void Start()
    {
        eventTrigger = GetComponent<EventTrigger>();
        AddEventTriggerListener(eventTrigger, EventTriggerType.PointerDown, new Action<BaseEventData>(OnPlayEffect));
    }
    /// <summary>
    /// Wraps the callback in a new trigger entry for the given event type and appends it; existing
    /// entries stay in place.
    /// </summary>
    static void AddEventTriggerListener(EventTrigger trigger, EventTriggerType eventType,
                                        Action<BaseEventData> callback)
    {
        var entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(callback.Invoke);
        trigger.triggers.Add(entry);
    }
    void OnPlayEffect(BaseEventData eventData)
    {
        tween = transform.DOScale(new Vector3(.7f, .7f, 0), .15f).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(new Vector3(1f, 1f, 0), .15f).SetUpdate(true).OnComplete(() =>
            {
                // After the 0.3-second squash and return, four 0.03-second steps alternate between
                // 1.01 and 0.98, then a final step snaps the scale to 1.
                transform.DOScale(new Vector3(1.01f, 1.01f, 1), 0.03f).SetUpdate(true).OnComplete(() =>
                {
                    transform.DOScale(new Vector3(.98f, .98f, 1), 0.03f).SetUpdate(true).OnComplete(() =>
                    {
                        transform.DOScale(new Vector3(1.01f, 1.01f, 1), 0.03f).SetUpdate(true).OnComplete(() =>
                        {
                            transform.DOScale(new Vector3(.98f, .98f, 1), 0.03f).SetUpdate(true).OnComplete(() =>
                            {
                                transform.DOScale(new Vector3(1, 1, 1), 0.03f).SetUpdate(true);
                            });
                        });
                    });
                });
            });
        });
    }
    private void OnDestroy()
    {
        // Kill(true) jumps the stored tween to its end value before killing it.
        tween.Kill(true);
    }
}

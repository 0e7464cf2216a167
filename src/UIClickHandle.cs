/*
 * Adds a squash-and-stretch animation to a UI element. Start registers a pointer-down entry on the
 * required EventTrigger. Each press then chains four 0.1-second scale tweens on unscaled time.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class UIClickHandle : MonoBehaviour
{
    private EventTrigger eventTrigger;
    Tween tween;
    void Start()
    {
        eventTrigger = GetComponent<EventTrigger>();
        AddEventTriggerListener(eventTrigger, EventTriggerType.PointerDown, new Action<BaseEventData>(OnPlayEffect));
    }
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
        // Alternates wide-and-short (1.08 by 0.94) with narrow-and-tall (1 by 1.1), then settles
        // at 1 after 0.4 seconds in total.
        tween = transform.DOScale(new Vector3(1.08f, .94f, 1), 0.1f).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(new Vector3(1f, 1.1f, 0), 0.1f).SetUpdate(true).OnComplete(() =>
            {
                transform.DOScale(new Vector3(1.08f, .94f, 1), 0.1f).SetUpdate(true).OnComplete(() =>
                {
                    transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetUpdate(true);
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

/*
 * Tells a tap from a half-second hold: Update fires OnCheckEvent once 0.5 s pass while pressed,
 * and the release after that hold calls UIInstructionHandle.OnMoveIn, ending the dish tutorial the
 * first time.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class UIHoldHandle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private float timeDelta, timeHold;
    private bool isHold, isCompleteEvent;

    public void OnPointerDown(PointerEventData data)
    {
        timeHold = timeDelta;
        isHold = true;
        isCompleteEvent = false;
    }

    public void OnPointerUp(PointerEventData data)
    {
        // Only true here when the hold already fired, because every press clears the flag.
        if (isCompleteEvent == true)
        {
            UIInstructionHandle.Instance.OnMoveIn();
            if (!PlayerPrefs.HasKey("INSTRUCTION_DISH_TUTORIAL"))
            {
                UserDataUtils.SetInt("INSTRUCTION_DISH_TUTORIAL", 1);
                Singleton<GamePlay>.Instance.Tutorial.SetActive(false);
                GameSetting.isTutorial = false;
            }
        }
        else if (timeDelta - timeHold >= 0.5f)//half a second
        {
            OnCheckEvent();
        }
        else
        {
            // A short tap just marks the event complete, so this release triggers nothing.
            isCompleteEvent = true;
        }
    }

    private void OnCheckEvent()
    {
        UIInstructionHandle.Instance.OnSetData(1, 6);
        isCompleteEvent = true;
    }

    private void Update()
    {
        if (isCompleteEvent == false && isHold == true && timeDelta - timeHold >= 0.5f)
        {
            isHold = false;
            OnCheckEvent();
        }
        // Recorded after the check, so both OnPointerDown and the check above use the previous
        // frame's time.
        timeDelta = UnityEngine.Time.time;
    }
}

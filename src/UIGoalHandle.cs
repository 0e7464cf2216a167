/*
 * Toggles the InfoCurrent panel when the object is pressed, always hiding InfoOther first; opening
 * it hides the level screen's recommend bubble, and closing it brings the bubble back half a
 * second later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGoalHandle : MonoBehaviour, IPointerDownHandler
{
    public GameObject InfoCurrent;
    public GameObject InfoOther;

    void OnEnable()
    {
        InfoCurrent.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnShowGoal();
    }
    public void OnShowGoal()
    {
        InfoOther.SetActive(false);
        if (InfoCurrent.activeInHierarchy)
        {
            InfoCurrent.SetActive(false);
            // Invoke finds the method by its name string, so renaming showRecommendBubble would
            // silently stop the bubble from returning.
            Invoke("showRecommendBubble", 0.5f);
        }
        else
        {
            InfoCurrent.SetActive(true);
            LevelScreen.instance.hideRecommendBubble();

        }
    }
    public void HideShowGoal()
    {
        InfoCurrent.SetActive(false);
    }

    public void showRecommendBubble()
    {
        if (!GameSetting.isNofire && GameSetting.Recommend_Boost == 1) LevelScreen.instance.showRecommendBubble();
        if (!GameSetting.isNoTimer && GameSetting.Recommend_Boost == 2) LevelScreen.instance.showRecommendBubble();
        if (!GameSetting.isNoPrice && GameSetting.Recommend_Boost == 3) LevelScreen.instance.showRecommendBubble();
    }
}

/*
 * Animates a popup bubble. On enable it sets a base scale of 0.9 in the iPad scene and 1
 * otherwise, on start it plays a bubble sound, and it runs squash-and-stretch chains of LeanTween
 * scale steps.
 */
using UnityEngine;

public class StatePopupAnimation : MonoBehaviour {
    public CustomerObject _cus;
    private void OnEnable()
    {
        if (GameSetting.isSceneIPAD)
            transform.localScale = Vector3.one * 0.9f;
        else transform.localScale = Vector3.one;
    }
    public void OnPlayEffect()
    {
        // Four 0.1 second steps, about 0.4 seconds in all; each step starts when the previous one
        // finishes, and the chain ends at scale 1 whatever the base scale was.
        LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() => {
            LeanTween.scale(this.gameObject, new Vector3(1f, 1.2f, 0f), 0.1f).setOnComplete(() => {
                LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() => {
                    LeanTween.scale(this.gameObject, new Vector3(1f, 1f, 1f), 0.1f);
                });
            });
        });
    }

    public void BubbleEffect()
    {
        // In the iPad scene the same pattern is shrunk so the chain settles back at the 0.9 base
        // set in OnEnable.
        if (GameSetting.isSceneIPAD)
        {
            LeanTween.scale(this.gameObject, new Vector3(1f, 0.85f, 1f), 0.1f).setOnComplete(() => {
                LeanTween.scale(this.gameObject, new Vector3(0.9f, 1f, 0f), 0.1f).setOnComplete(() => {
                    LeanTween.scale(this.gameObject, new Vector3(1f, 0.85f, 1f), 0.1f).setOnComplete(() => {
                        LeanTween.scale(this.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.1f);
                    });
                });
            });
        }
        else {
            LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() => {
                LeanTween.scale(this.gameObject, new Vector3(1f, 1.2f, 0f), 0.1f).setOnComplete(() => {
                    LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() => {
                        LeanTween.scale(this.gameObject, new Vector3(1f, 1f, 1f), 0.1f);
                    });
                });
            });
        }
    }

    /// <summary>
    /// Start runs once for the component, so the sound plays on the first activation only, not when
    /// the bubble is enabled again.
    /// </summary>
    private void Start() {
        AudioManage.instance.PlayShowBubble();
    }
}

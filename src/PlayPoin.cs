/*
 * Loops a pop animation. After timeDelay seconds, the object scales up to 1.2 and back to 1,
 * taking 0.2 seconds each way, then holds for timeDie seconds and repeats.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class PlayPoin : MonoBehaviour
{
    public float timeDelay;
    public float timeDie;
    Tween tween;
    // Start is called before the first frame update
    void Start()
    {
        if(this.gameObject.activeSelf == true)
        {
            Invoke("playNow", timeDelay);
        }
    }
    void playNow()
    {
        this.gameObject.SetActive(true);
        tween = transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(() => {
            transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() => {
                // Tweening to the scale it already has works as a timeDie-second pause before the
                // next cycle starts.
                transform.DOScale(new Vector3(1f, 1f, 1f), timeDie).OnComplete(() => {
                    playNow();
                });
            });
        
        });
    }


    private void OnDestroy()
    {
       tween.Kill();
    }
}

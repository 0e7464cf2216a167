using UnityEngine;
using DG.Tweening;

public class AnimationButtonScale : MonoBehaviour
{
    void OnEnable()
    {
        RunDotween();
    }

    void OnDisable()
    {
        transform.DOKill();
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Squashes and stretches in 0.6 s steps forever by restarting from the inner callback; OnDisable
    /// kills the chain when the object is disabled.
    /// </summary>
    void RunDotween()
    {
      transform.DOScale(new Vector2(0.98f, 1.03f), 0.6f).OnComplete(delegate {
          transform.DOScale(new Vector2(1.02f, 0.98f), 0.6f).OnComplete(delegate {
              RunDotween();
          });
      });
    }
}

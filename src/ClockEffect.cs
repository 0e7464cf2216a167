/*
 * Pops the object's scale with LeanTween. Effect 1 grows it from zero to 0.65 and settles at 0.6.
 * Effect 2 first shrinks it to 0.1, then does the same overshoot and settle. Effect 3 pulses
 * between 0.65 and 0.55 until StopEffect cancels every tween on the object.
 */
using UnityEngine;

public class ClockEffect : MonoBehaviour
{
    public void OnPlayEffect1()
    {
        transform.localScale = Vector3.zero;
        LeanTween.scale(this.gameObject, new Vector3(.65f, .65f, .65f), .1f).setOnComplete(() =>
        {
            LeanTween.scale(this.gameObject, new Vector3(.6f, .6f, .6f), .1f).setOnComplete(() =>
            {

            });
        });
    }
    public void OnPlayEffect2()
    {
        LeanTween.scale(this.gameObject, new Vector3(.1f, .1f, .1f), .08f).setOnComplete(() =>
        {
            LeanTween.scale(this.gameObject, new Vector3(.65f, .65f, .65f), .15f).setOnComplete(() =>
            {
                LeanTween.scale(this.gameObject, new Vector3(.6f, .6f, .6f), .15f).setOnComplete(() =>
                {

                });
            });
        });
    }
    public void OnPlayEffect3()
    {
        LeanTween.scale(this.gameObject, new Vector3(.65f, .65f, .65f), .1f).setOnComplete(() =>
        {
            LeanTween.scale(this.gameObject, new Vector3(.55f, .55f, .55f), .1f).setOnComplete(() =>
            {
                // Each finished 0.2-second pulse starts the next one, but only while the object is
                // active; deactivation ends the loop.
                if (gameObject.activeSelf)
                    OnPlayEffect3();
            });
        });
    }
    public void StopEffect()
    {
        LeanTween.cancel(gameObject);
    }
}

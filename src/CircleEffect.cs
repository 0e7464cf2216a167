using DG.Tweening;
using UnityEngine;

public class CircleEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // Fills the radial image over 0.5 s each time the object is enabled.
        gameObject.GetComponent<UnityEngine.UI.Image>().DOFillAmount(1f, 0.5f);
    }

    private void OnDisable()
    {
        // A zero-duration tween empties the fill so the next enable starts again from 0.
        gameObject.GetComponent<UnityEngine.UI.Image>().DOFillAmount(0f, 0f);
    }
}

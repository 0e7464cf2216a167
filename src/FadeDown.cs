/*
 * On every enable, fades this object's Image alpha to zero over 1.2 seconds using DOTween.
 */
using UnityEngine;
using DG.Tweening;
public class FadeDown : MonoBehaviour
{
    private void OnEnable()
    {
        gameObject.SetActive(true);


                gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0, 1.2f).OnComplete(() =>
                {
                });
        

    }

    void Start()
    {
        
    }
}

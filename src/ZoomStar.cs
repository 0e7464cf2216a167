/*
 * On Start, scales the object to 1.1 over 0.2 s and then back to 1.
 */
using DG.Tweening;
using UnityEngine;

public class ZoomStar : MonoBehaviour {


    private void Start()
    {
        transform.DOScale(new Vector3(1.1f, 1.1f, 1), 0.2f).OnComplete(() =>
        {
            transform.DOScale(Vector3.one, 0.2f).OnComplete(() => {});
        });
    }

}

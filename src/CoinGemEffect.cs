/*
 * Flies a coin or gem icon to a target and then hides it, restoring its start position for the
 * next use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CoinGemEffect : MonoBehaviour
{
    [SerializeField]
    private Text txtNumber;

    private Vector3 _localPosition;
    private void OnEnable() {
        // Captured on each enable; Move restores it after the flight, so the next enable captures
        // the same spot.
        _localPosition = transform.localPosition;
    }
    public void OnClickEffect(Transform target) {
        Move(target);
    }

    private void Move(Transform _target) {
        // Moves in world space over 0.5 s, ignoring Time.timeScale; on completion any
        // GroupRewardIAP instance is hidden before this object is deactivated.
        transform.DOMove(_target.position, 0.5f).SetUpdate(true).OnComplete(() => {
            if (GroupRewardIAP.Instance)
                GroupRewardIAP.Instance.Hide();
            gameObject.SetActive(false);

            transform.localPosition = _localPosition;
        });
    }
}

/*
 * Hops this object to _target in an arc and destroys it when it arrives.
 */
using UnityEngine;

public class MoveOrder : MonoBehaviour
{
    public Transform _target;
    public int idFood;

    // Use this for initialization
    private void Start()
    {
        // A wrapper parent carries the straight world-space travel, which leaves the object's
        // local y free for the bounce.
        GameObject parent = new GameObject("Parent");
        parent.transform.SetParent(transform.parent);
        parent.transform.position = transform.position;
        transform.SetParent(parent.transform);

        // The rise and the fall each take x / 2 seconds, so the object is back at local y 0 when
        // the parent reaches _target.
        float x = 0.5f;
        //1. Đẩy Parent
        iTween.MoveTo(parent,
            iTween.Hash("position", _target.transform.position, "islocal", false, "time", x, "easetype", iTween.EaseType.linear,
            "oncomplete", "onComplete", "oncompletetarget", gameObject));
        //2. Chạy lên trên
        iTween.MoveBy(this.gameObject, iTween.Hash("y", 0.3f, "time", x / 2, "easetype", iTween.EaseType.easeOutQuart));
        //3. Chạy xuống 
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 0, "islocal", true, "delay", x / 2, "time", x / 2, "easetype", iTween.EaseType.easeInCubic));
    }

    /// <summary>
    /// iTween calls this on this object when the parent's move ends.
    /// </summary>
    private void onComplete()
    {
        Destroy(this.gameObject);
    }


}

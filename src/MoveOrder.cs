using UnityEngine;

public class MoveOrder : MonoBehaviour
{
    public Transform _target;
    public int idFood;

    // Use this for initialization
    private void Start()
    {
        // The wrapper parent carries the straight move to the target while this object hops in
        // local y, so the two tweens never drive the same transform.
        GameObject abc = new GameObject("Parent");
        abc.transform.SetParent(transform.parent);
        abc.transform.position = transform.position;
        transform.SetParent(abc.transform);

        // Total travel time; rise and fall take x/2 each (0.25 s + 0.25 s), so the hop lands as
        // the travel ends.
        float x = 0.5f;
        //1. Đẩy Parent
        iTween.MoveTo(abc,
            iTween.Hash("position", _target.transform.position, "islocal", false, "time", x, "easetype", iTween.EaseType.linear,
            "oncomplete", "onComplete", "oncompletetarget", gameObject));
        //2. Chạy lên trên
        iTween.MoveBy(this.gameObject, iTween.Hash("y", 0.3f, "time", x / 2, "easetype", iTween.EaseType.easeOutQuart));
        //3. Chạy xuống 
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 0, "islocal", true, "delay", x / 2, "time", x / 2, "easetype", iTween.EaseType.easeInCubic));
    }

    /// <summary>
    /// Called by iTween when the parent's move completes, through oncompletetarget.
    /// </summary>
    private void onComplete()
    {
        Destroy(this.gameObject);
    }


}

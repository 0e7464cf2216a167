/*
 * Activates its object on start; a click opens Play Games achievements through the services
 * instance, if present.
 */
using UnityEngine;

public class GGAchievement : MonoBehaviour {

    // Use this for initialization
    void Start () {
        this.gameObject.SetActive(true);
    }

    public void onClickGGPlayAchievement()
    {
        if (GGPlayServices.Instance)
        {
            GGPlayServices.Instance.showUIAchievement();
        }
    }
}

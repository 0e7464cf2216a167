/*
 * Moves the object along a named iTween path over time seconds with ease-out, then destroys it; an
 * empty path name leaves it in place.
 */
using UnityEngine;

public class FoodEffect : MonoBehaviour
{
    public GameObject _target;
    public float speed;
    public float time;
    int index ;
    void Start()
    {
        if(pathName == "")
        return;
        iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath(pathName),"time",time,"easetype",iTween.EaseType.easeOutQuad,"oncomplete","DestroyObj"));
        
    }

    void DestroyObj()
    {
         Destroy(gameObject);
    }

    public string pathName = "";
}

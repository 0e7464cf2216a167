using UnityEngine;

/// <summary>
/// Scene singleton: Instance is the first active T found in the loaded scenes, cached until it is
/// destroyed. It is never created on demand, so callers can test it to know whether a T is
/// present (GameManage/GamePlay only exist in the restaurant scenes). Keeping an instance across
/// scene loads is the subclass's own business (see Map.Awake).
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
    }
}

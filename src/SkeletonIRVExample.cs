using UnityEngine;

/// <summary>
/// Internet reachability check used before every online feature.
/// </summary>
public class SkeletonIRVExample : MonoBehaviour
{
    public static bool HasInternet()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}

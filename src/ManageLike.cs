using UnityEngine;

/// <summary>
/// Like effects of the gameplay scene, one for each customer place (0 and 1 the bar, 2 to 5
/// the chairs).
/// </summary>
public class ManageLike : MonoBehaviour
{
    public static ManageLike Instance;

    public GameObject[] LstLike;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowLikeEffect(int indexLine)
    {
        if (LstLike == null || indexLine < 0 || indexLine >= LstLike.Length)
        {
            return;
        }
        LstLike[indexLine].SetActive(false);
        LstLike[indexLine].SetActive(true);
        CancelInvoke("HideLike");
        Invoke("HideLike", 1.5f);
    }

    private void HideLike()
    {
        for (int i = 0; i < LstLike.Length; i++)
        {
            LstLike[i].SetActive(false);
        }
    }
}

using UnityEngine;

/// <summary>
/// The stars of the win popup: as many are lit as the level earned.
/// </summary>
public class ControlStar : MonoBehaviour
{
    public GameObject[] LstStar;

    private int _numberStar;

    public int numberStar
    {
        get { return _numberStar; }
        set
        {
            _numberStar = value;
            ShowStar();
        }
    }

    private void OnEnable()
    {
        ShowStar();
    }

    private void ShowStar()
    {
        if (LstStar == null)
        {
            return;
        }
        for (int i = 0; i < LstStar.Length; i++)
        {
            LstStar[i].SetActive(i < _numberStar);
        }
    }
}

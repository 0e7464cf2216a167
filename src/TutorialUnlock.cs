/*
 * Shows one tutorial object by index and hides all the others; Instance points to the most
 * recently enabled copy.
 */
using UnityEngine;

public class TutorialUnlock : MonoBehaviour
{

    public static TutorialUnlock Instance { get; private set; }
    public GameObject[] LstTutorial;
    private void OnEnable()
    {
        Instance = this;
    }

    public void ActiveTutorial(int number)
    {
        AudioManage.instance.PlayButtonClick();
        // An index outside the array throws here, before any other tutorial is hidden.
        LstTutorial[number].SetActive(true);
        for (int i = 0; i < LstTutorial.Length; i++)
        {
            if(i != number)
            {
                LstTutorial[i].SetActive(false);
            }
        }
    }

}

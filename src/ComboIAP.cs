/*
 * Shows a combo's boost multiplier on its labels when the object starts. The multiplier is one of
 * four GameSetting values, chosen by IDCombo, and is written with an "x" prefix into every Text in
 * LstTxtBoostNum. Any IDCombo other than 1 to 4 leaves the labels unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboIAP : MonoBehaviour
{
    public int IDCombo;
    [SerializeField] Text[] LstTxtBoostNum;
    private void Start()
    {
        SetInfoCombo();
    }

    private void SetInfoCombo()
    {
        // Called only from Start, so the labels do not update if IDCombo or the GameSetting values
        // change afterwards.
        switch (IDCombo)
        {
            case 1:
                SetCombo1();
                break;
            case 2:
                SetCombo2();
                break;
            case 3:
                SetCombo3();
                break;
            case 4:
                SetCombo4();
                break;
        }
    }

    void SetCombo1()
    {
        for (int i = 0; i < LstTxtBoostNum.Length; i++)
        {
            // Every label gets the same string, for example a Cb1_BoostX of 2 gives "x2".
            LstTxtBoostNum[i].text = "x" + GameSetting.Cb1_BoostX;
        }
    }

    void SetCombo2()
    {
        for (int i = 0; i < LstTxtBoostNum.Length; i++)
        {
            LstTxtBoostNum[i].text = "x" + GameSetting.Cb2_BoostX;
        }
    }

    void SetCombo3()
    {
        for (int i = 0; i < LstTxtBoostNum.Length; i++)
        {
            LstTxtBoostNum[i].text = "x" + GameSetting.Cb3_BoostX;
        }
    }

    void SetCombo4()
    {
        for (int i = 0; i < LstTxtBoostNum.Length; i++)
        {
            LstTxtBoostNum[i].text = "x" + GameSetting.Cb4_BoostX;
        }
    }
}

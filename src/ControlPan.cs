using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cooking station with one or two pans (clocks). With one pan open its food sits in the
/// middle; with two, the foods sit side by side.
/// </summary>
public class ControlPan : MonoBehaviour
{
    public List<ClockManage> LstClock = new List<ClockManage>();
    public float OffsetX = 40f;

    private void SetPosProduct()
    {
        if (LstClock.Count < 2)
        {
            return;
        }
        bool both = LstClock[0].isOpenClock && LstClock[1].isOpenClock;
        LstClock[0].transform.localPosition = new Vector3(both ? -OffsetX : 0f, LstClock[0].transform.localPosition.y, 0f);
        LstClock[1].transform.localPosition = new Vector3(both ? OffsetX : 0f, LstClock[1].transform.localPosition.y, 0f);
    }

    public void SetPosProductFish()
    {
        SetPosProduct();
    }

    public void SetPosProductLobster()
    {
        SetPosProduct();
    }

    public void SetPosProductBurger()
    {
        SetPosProduct();
    }

    public void SetPosProductHotdog()
    {
        SetPosProduct();
    }
}

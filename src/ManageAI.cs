/*
 * Shows one random customer when the object is enabled. While GameSetting.CUS_NUM is positive, it
 * activates another random one every 10 to 14 seconds, because the integer Random.Range excludes
 * its upper bound.
 */
using UnityEngine;

public class ManageAI : MonoBehaviour
{
    public Transform[] LstCus;
    private int cusIndex;
    private float time;
    private float timeInit = 20;
    private void OnEnable()
    {
        cusIndex = Random.Range(0, LstCus.Length);
        LstCus[cusIndex].gameObject.SetActive(true);
        timeInit = Random.Range(10, 15);
    }
    private void Update()
    {
        time += Time.deltaTime;
        if(GameSetting.CUS_NUM > 0 && time >= timeInit)
        {
            cusIndex = Random.Range(0, LstCus.Length);
            LstCus[cusIndex].gameObject.SetActive(true);
            timeInit = Random.Range(10, 15);
            time = 0;
        }
    }
}

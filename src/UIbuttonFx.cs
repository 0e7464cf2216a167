/*
 * Holds a static ID and a loading screen reference; its Unity callbacks are empty.
 */
using UnityEngine;
using DG.Tweening;
public class UIbuttonFx : MonoBehaviour
{
    public static int ID;
    public ProcessLoading Process;
    private void OnEnable()
    {
       
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This component has no behaviour yet.
/// </summary>
public class LevelComplete : MonoBehaviour
{
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
       
    }

}

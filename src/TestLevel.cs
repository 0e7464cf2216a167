using UnityEngine;

public class TestLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Sets only these four levels back to 1. Unity also calls a method named Reset when the
    /// component is added or reset in the editor.
    /// </summary>
    public void Reset()
    {
        GameSetting.Meat_Up = 1;
        GameSetting.Bun_Burger_Up = 1;
        GameSetting.Bun_Hotdog_Up = 1;
        GameSetting.Sausage_Up = 1;
        Debug.Log("Test");
    }
}

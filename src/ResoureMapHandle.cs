using UnityEngine;

/// <summary>
/// Holds the map scenes' shared sprites, assigned in the inspector.
/// </summary>
public class ResoureMapHandle : MonoBehaviour
{
    public Sprite spriteBGPink;
    public Sprite spriteBGGreen;
    public Sprite spriteNetWorkOn;
    public Sprite spriteNetworkOff;
    public Sprite spriteSpecialOffer;
    public Sprite spriteStarterPack;
    public Sprite spriteBBQ;
    public Sprite spriteSeafoodRes;
    public Sprite spriteSteakHouse;
    public static ResoureMapHandle Instance;

    void Awake()
    {
        Instance = this;
    }
}

/// <summary>
/// Restaurant scenes by build index (phone layout; GameConstan.id_burger and the others).
/// </summary>
public class GameObjectManager
{
    public enum Restaurant
    {
        BURGER = 3,
        BBQ = 4,
        SEAFOOD = 5,
        Steakhouse = 6
    }
}

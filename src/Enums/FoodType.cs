/// <summary>
/// Burger-restaurant item an ItemSpine shows.
/// </summary>
public enum FoodType
{
    BREAD,
    MEAT,
    BURGER,
    LECTURE,
    TOMATO,
    SAUSAGE,
    BUN_HOTDOG,
    CHETKUP,
    FRIED_UP,
    COFFEE_UP,
}

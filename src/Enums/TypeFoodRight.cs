/// <summary>
/// What the waiter's right hand holds; same numbering as TypeFoodLeft.
/// </summary>
public enum TypeFoodRight
{
    NONE = 0,
    BURGER = 1,
    HOTDOG = 2,
    SHRIMP = 3,
    FISH = 4,
    RECYCLE = 5,
    BBQBEER = 6,
    BBQMEAT = 7,
    SOUP = 8,
    BBQSHIRMP = 9,
    CUPCAKE = 10,
    SODA = 11,
    BITTET = 12,
    CHICKEN = 13,
}

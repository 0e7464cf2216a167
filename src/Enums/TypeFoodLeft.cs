/// <summary>
/// What the waiter's left hand holds. Cast to and from TypeFoodRight and TypeFood, so the three
/// share one numbering.
/// </summary>
public enum TypeFoodLeft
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

/// <summary>
/// What waits on a bar slot; cast into TypeFoodLeft/TypeFoodRight, so the values are theirs.
/// </summary>
public enum TypeFood
{
    NONE = 0,
    BBQMEAT = 7,
    BBQSHIRMP = 9,
    BITTET = 12,
    CHICKEN = 13,
}

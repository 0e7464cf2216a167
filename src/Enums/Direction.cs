/// <summary>
/// Direction of a customer's last step.
/// </summary>
public enum Direction
{
    LEFT,
    RIGHT,
    UP,
    DOWN,
}

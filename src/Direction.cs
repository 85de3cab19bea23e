/// <summary>
/// The six neighbour directions in GlobalSettings' index order, so 0..5 cast to them, then Null.
/// </summary>
public enum Direction
{
    UpperRight,
    Right,
    LowerRight,
    LowerLeft,
    Left,
    UpperLeft,
    Null
}

/// <summary>
/// The scroll axis: HORIZONTAL is 0 and the default, VERTICAL is 1.
/// </summary>
public enum ScrollType
{
    HORIZONTAL,
    VERTICAL
}

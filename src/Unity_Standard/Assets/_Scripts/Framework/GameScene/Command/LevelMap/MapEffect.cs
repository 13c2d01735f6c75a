/// <summary>
/// Three map effects, valued 0, 1 and 2 in declaration order.
/// </summary>
public enum MapEffect
{
    Close,
    Gray,
    Wind
}

/// <summary>
/// Four prop states, the last being IsUsing.
/// </summary>
public enum PropState
{
    CanNotUsing,
    UnLockNotEnough,
    CanButNotUsing,
    IsUsing,
}

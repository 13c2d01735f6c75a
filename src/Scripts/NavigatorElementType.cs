/*
 * Explicit values 0 to 11 fix each member's number regardless of declaration order.
 */
namespace RenleDor.AEX
{
    public enum NavigatorElementType
    {
        SnailGoal = 0,
        LionGoal = 1,
        Star = 2,
        Wall = 3,
        Belt = 4,
        PZ = 5,
        Planet = 6,
        Box = 7,
        Togglable = 8,
        Gizmo = 9,
        Portal = 10,
        Collectable = 11,
    }
}

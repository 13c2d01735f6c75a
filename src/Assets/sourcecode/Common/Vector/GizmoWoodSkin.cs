/*
 * Skin choices with explicit values 0 to 5, which stay fixed if members are reordered.
 */
namespace sylalia
{
    public enum GizmoWoodSkin
    {
        WOOD = 0,
        GARBAGE = 1,
        BATHROOM = 2,
        KITCHEN = 3,
        BEDROOM = 4,
        BACKYARD = 5
    }
}

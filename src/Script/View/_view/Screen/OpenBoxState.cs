/*
 * The stages of a box, from no box present to opening complete.
 */
namespace RenleDor.AEX
{
    public enum OpenBoxState
    {
        NoneBox,
        CanNotOpen,
        HaveBoxNotOpen,
        OpenNotComplete,
        OpenComplete
    }
}

/*
 * Two kinds of box: Stage is 0 and Task is 1, by declaration order.
 */
namespace RenleDor.AEX
{
    public enum BoxType
    {
        Stage,
        Task
    }
}

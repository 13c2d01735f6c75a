/*
 * Three level entry box states: None, Yellow and Gray.
 */
namespace RenleDor.AEX
{
    public enum LevelEntryBoxState
    {
        None,
        Yellow,
        Gray
    }
}

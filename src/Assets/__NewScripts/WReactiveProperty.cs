/*
 * Subclass of WProperty<T> that adds no members of its own.
 */
namespace RenleDor.AEX
{
    public class WReactiveProperty<T> : WProperty<T>
    {
    }
}

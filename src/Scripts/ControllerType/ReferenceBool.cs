/*
 * Wraps one settable bool in a class, so holders share it by reference.
 */
namespace RenleDor.AEX
{
    public class ReferenceBool
    {
        public bool Value { get; set; }
    }
}

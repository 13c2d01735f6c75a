/*
 * A parameterless command raised by the mode choose window's EnterName signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class EnterNameCommand : ViewModelCommand
    {
    }
}

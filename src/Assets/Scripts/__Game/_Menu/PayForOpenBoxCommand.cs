/*
 * Parameterless command class sent by the PayForOpenBox signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class PayForOpenBoxCommand : ViewModelCommand
    {
    }
}

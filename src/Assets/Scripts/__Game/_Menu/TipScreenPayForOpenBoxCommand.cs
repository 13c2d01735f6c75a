/*
 * Parameterless command class sent by the TipScreenPayForOpenBox signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TipScreenPayForOpenBoxCommand : ViewModelCommand
    {
    }
}

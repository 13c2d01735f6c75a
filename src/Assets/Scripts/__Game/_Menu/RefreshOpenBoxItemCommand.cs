/*
 * Parameterless command class sent by the RefreshOpenBoxItem signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RefreshOpenBoxItemCommand : ViewModelCommand
    {
    }
}

/*
 * View-model command type with no argument of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RefreshBoxCommand : ViewModelCommand
    {
    }
}

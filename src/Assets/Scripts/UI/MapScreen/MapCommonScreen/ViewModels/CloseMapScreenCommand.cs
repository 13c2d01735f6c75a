/*
 * Empty command that the MapCommonScreen controller routes to CloseMapScreen.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CloseMapScreenCommand : ViewModelCommand
    {
    }
}

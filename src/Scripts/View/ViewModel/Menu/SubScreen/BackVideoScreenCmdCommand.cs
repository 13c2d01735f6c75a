/*
 * An empty command class, carried by a signal as a marker.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BackVideoScreenCmdCommand : ViewModelCommand
    {
    }
}

/*
 * An empty ViewModelCommand subclass, distinguished only by its type.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class FlyIndexGiftCmdCommand : ViewModelCommand
    {
    }
}

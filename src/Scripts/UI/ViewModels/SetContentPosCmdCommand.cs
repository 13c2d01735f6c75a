/*
 * A command carrying a PopupContentPos, which its handler passes to SetContentPosCmd.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SetContentPosCmdCommand : ViewModelCommand
    {
        public PopupContentPos Argument { get; set; }
    }
}

/*
 * A command whose only content is one boolean Argument.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ActiveMinMapCmdCommand : ViewModelCommand
    {
        public bool Argument { set; get; }
    }
}

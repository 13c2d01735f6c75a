/*
 * A uFrame view-model command holding one integer Argument for its handler.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowOpenNewStageEffectCmdCommand : ViewModelCommand
    {
        public int Argument { get; set; }
    }
}

/*
 * An empty command sent by GetStageSkinScreenViewModel.ExecuteUseSkinCmd; it carries no data.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class UseSkinCmdCommand : ViewModelCommand
    {
    }
}

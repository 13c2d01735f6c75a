/*
 * An empty command sent by GetStageSkinScreenViewModel.ExecuteShowGetStageSkinScreenEffect; it
 * carries no data.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowGetStageSkinScreenEffectCommand : ViewModelCommand
    {
    }
}

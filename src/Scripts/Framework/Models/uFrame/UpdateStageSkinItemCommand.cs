/*
 * An empty ViewModelCommand subclass; its type alone identifies the command.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class UpdateStageSkinItemCommand : ViewModelCommand
    {
    }
}

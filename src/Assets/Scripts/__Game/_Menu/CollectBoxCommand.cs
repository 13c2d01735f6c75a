/*
 * Field-less command whose OpenBoxItemControllerBase handler passes its Sender to CollectBox.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CollectBoxCommand : ViewModelCommand
    {
    }
}

/*
 * Field-less command whose OpenBoxItemControllerBase handler passes its Sender to
 * CollectBoxAtBoxTipScreen.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CollectBoxAtBoxTipScreenCommand : ViewModelCommand
    {
    }
}

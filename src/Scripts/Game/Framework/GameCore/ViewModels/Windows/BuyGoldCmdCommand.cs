/*
 * An empty ViewModelCommand subclass; only its type carries meaning.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BuyGoldCmdCommand : ViewModelCommand
    {
    }
}

/*
 * uFrame view-model command with no arguments of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BuyShopGoodsCmdCommand : ViewModelCommand
    {
    }
}

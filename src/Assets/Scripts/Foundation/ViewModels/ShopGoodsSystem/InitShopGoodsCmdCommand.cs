/*
 * A uFrame view-model command type that adds no data of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class InitShopGoodsCmdCommand : ViewModelCommand
    {
    }
}

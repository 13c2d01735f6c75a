/*
 * Empty command that ExecuteRefreshItem sends to RefreshItemHandler; it holds no data.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RefreshItemCommand : ViewModelCommand
    {
    }
}

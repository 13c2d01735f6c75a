/*
 * A marker command carrying no data of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetDoubleAwardCmdCommand : ViewModelCommand
    {
    }
}

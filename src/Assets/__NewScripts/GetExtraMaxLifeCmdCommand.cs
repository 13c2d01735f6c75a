/*
 * Command type with no members beyond what ViewModelCommand provides.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetExtraMaxLifeCmdCommand : ViewModelCommand
    {
    }
}

using uFrame.MVVM;

namespace RenleDor.AEX
{
    /// <summary>
    /// A uFrame view-model command that declares no payload, only its type.
    /// </summary>
    public class UpdateAllStageSkinItemCommand : ViewModelCommand
    {
    }
}

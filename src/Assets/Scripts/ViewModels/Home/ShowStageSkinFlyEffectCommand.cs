using uFrame.MVVM;

namespace RenleDor.AEX
{
    /// <summary>
    /// A uFrame view-model command that carries no argument or other data.
    /// </summary>
    public class ShowStageSkinFlyEffectCommand : ViewModelCommand
    {
    }
}

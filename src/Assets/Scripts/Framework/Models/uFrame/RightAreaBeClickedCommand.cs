/*
 * A uFrame view-model command type that adds nothing to ViewModelCommand.
 */
namespace RenleDor.AEX {
    public class RightAreaBeClickedCommand : uFrame.MVVM.ViewModelCommand {
    }
}

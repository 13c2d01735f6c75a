/*
 * A uFrame view-model command type carrying no payload of its own.
 */
namespace RenleDor.AEX {
    public class LeftAreaBeClickedCommand : uFrame.MVVM.ViewModelCommand {
    }
}

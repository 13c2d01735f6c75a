/*
 * A uFrame view-model command type with no data of its own.
 */
namespace RenleDor.AEX {
    public class HotArea_StartGameCommand : uFrame.MVVM.ViewModelCommand {
    }
}

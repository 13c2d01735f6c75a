/*
 * Event type for asking to load the next level; it carries no data.
 */
using uFrame.MVVM;
using uFrame.MVVM;
using uFrame.MVVM;
using uFrame.MVVM;
using uFrame.MVVM;

namespace RenleDor.AEX {
    public class RequestLoadNextLevelCommand : RequestLoadNextLevelCommandBase {
    }
}

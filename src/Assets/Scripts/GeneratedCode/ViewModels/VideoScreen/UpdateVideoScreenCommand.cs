/*
 * A command with no payload, so only its type carries meaning.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class UpdateVideoScreenCommand : ViewModelCommand
    {
    }
}

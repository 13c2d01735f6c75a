/*
 * Concrete command whose members all come from PlayerEventCommandBase.
 */
namespace RenleDor.AEX
{
    public class PlayerEventCommand : PlayerEventCommandBase
    {
    }
}

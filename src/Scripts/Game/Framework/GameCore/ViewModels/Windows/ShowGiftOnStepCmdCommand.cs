/*
 * Adds no fields to ViewModelCommand, so sending it carries nothing beyond what the base class
 * holds.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowGiftOnStepCmdCommand : ViewModelCommand
    {
    }
}

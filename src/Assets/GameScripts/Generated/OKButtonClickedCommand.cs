/*
 * Empty command type that a nickname panel view model's OKButtonClicked carries to its controller.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class OKButtonClickedCommand : ViewModelCommand
    {
    }
}

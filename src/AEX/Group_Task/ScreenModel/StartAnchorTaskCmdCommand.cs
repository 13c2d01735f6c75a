/*
 * An empty command sent by TaskInfoViewModel.ExecuteStartAnchorTaskCmd; it carries no data.
 */
using System;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class StartAnchorTaskCmdCommand : ViewModelCommand
    {
    }
}

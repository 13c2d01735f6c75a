/*
 * A view model command carrying a System.Type as its Argument.
 */
using System;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ChangeCurrentScreenTypeCommand : ViewModelCommand
    {
        public Type Argument { get; set; }
    }
}

/*
 * Declares an empty command type; it adds no members to ViewModelCommand and relies entirely on
 * the base class.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.Json;
using uFrame.Serialization;
using Invert.StateMachine;

namespace RenleDor.AEX
{
    public class TestSaveClickedCommand : ViewModelCommand
    {
    }
}

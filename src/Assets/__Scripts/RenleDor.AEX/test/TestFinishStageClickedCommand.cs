using uFrame.Attributes;
using uFrame.Configuration;
using uFrame.Defaults;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Commands;
using uFrame.Json;
using uFrame.Serialization;
using Invert.StateMachine;
using uFrame.ECS;
using uFrame.Graphs;

namespace RenleDor.AEX
{
    public class TestFinishStageClickedCommand : ViewModelCommand
    {
    }
}

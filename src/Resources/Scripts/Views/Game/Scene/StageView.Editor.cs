/*
 * Editor-side part of StageView that gets a DataService through uFrame injection and leaves
 * view-model setup to the base class.
 */
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using Invert.StateMachine;

namespace RenleDor.AEX
{
    public partial class StageView : StageViewBase
    {
        [Inject]
        public DataService DataService;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
    }
}

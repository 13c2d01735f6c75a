/*
 * Concrete popup view model. HaveInitScreen and Pos are plain fields, so bindings do not observe
 * them and Read and Write do not persist them.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;



namespace RenleDor.AEX
{
    public class TutorialPopupScreenViewModel : TutorialPopupScreenViewModelBase
    {
        public bool HaveInitScreen;
        public Vector3 Pos;

        public TutorialPopupScreenViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}

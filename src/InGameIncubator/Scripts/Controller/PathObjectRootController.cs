/*
 * Path-object root controller that puts the tutorial and TII services into standalone mode during
 * setup. On each create command it adds a new, configured path object view model to the root's
 * container.
 */
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX
{
    public class PathObjectRootController : PathObjectRootControllerBase
    {
        public override void Setup()
        {
            base.Setup();
            // These static flags are read elsewhere; for example, TargetObjectView.Start skips
            // replay recording when either one is true.
            TutorialService.StandaloneMode = true;
            TIIService.StandaloneMode = true;
        }

        public override void InitializePathObjectRoot(PathObjectRootViewModel viewModel)
        {
            base.InitializePathObjectRoot(viewModel);
        }

        public override void POR_CreatePathObject(PathObjectRootViewModel viewModel)
        {
            base.POR_CreatePathObject(viewModel);
            // Breaking, edge checking and creation blocking are enabled before Add, so the model
            // is fully configured by the time the container reports it.
            var poModel = this.CreateViewModel<PathObjectViewModel>();
            poModel.CanBreak = true;
            poModel.CanCheckEdge = true;
            poModel.CanBlockCreation = true;
            viewModel.PathObjectContaienr.Add(poModel);
        }
    }
}

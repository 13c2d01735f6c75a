using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX
{
    public class PathObjectRootView : PathObjectRootViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// Creates the view for a path object added to the collection.
        /// </summary>
        /// <param name="viewModel">The viewModel that was added to the collection</param>
        /// <returns>An instance of a view you want to use to represent the viewModel</returns>
        public override ViewBase PathObjectContaienrCreateView(ViewModel viewModel)
        {
            var prefab = Resources.Load("PathObject4") as GameObject;
            return InstantiateView(prefab, viewModel);
        }

        /// <summary>
        /// Notification when the view has been added to the scene.
        /// </summary>
        /// <param name="view">Provides a reference to the view that was added the the scene, similar in concept to the View_Created event.</param>
        public override void PathObjectContaienrAdded(ViewBase view)
        {
            var pathObj = view as PathObjectView;

            pathObj.CurrentPathTrail.GetComponent<MeshRenderer>().sortingOrder = 4;
            pathObj.BreakTrail.GetComponent<MeshRenderer>().sortingOrder = 6;
            pathObj.maxLength = 20.0f;
            pathObj.PathObjectEasyTouchComponent.EasyTouchSubscribeEvent();
        }

        /// <summary>
        /// Notification when the view has been removed from the scene.
        /// </summary>
        /// <param name="view">Provides a reference to the view that was removed from the scene.</param>
        public override void PathObjectContaienrRemoved(ViewBase view)
        {
            var pathObj = view as PathObjectView;
            pathObj.PathObjectEasyTouchComponent.EasyTouchUnsubscribeEvent();
            GameObject.Destroy(view.gameObject);
        }
    }
}

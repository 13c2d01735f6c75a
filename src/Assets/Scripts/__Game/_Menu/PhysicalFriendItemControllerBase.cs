/*
 * Controller base for PhysicalFriendItemViewModel with no commands. It creates view models with
 * fresh Guid identifiers, adds each initialized one to the manager injected under
 * "PhysicalFriendItem", and removes it on disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class PhysicalFriendItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _PhysicalFriendItemViewModelManager;

        public PhysicalFriendItemControllerBase()
        {
        }

        /// <summary>
        /// Injected by key "PhysicalFriendItem"; Add and Remove below call it without a null check.
        /// </summary>
        [uFrame.IOC.Inject("PhysicalFriendItem")]
        public IViewModelManager PhysicalFriendItemViewModelManager
        {
            get
            {
                return this._PhysicalFriendItemViewModelManager;
            }
            set
            {
                this._PhysicalFriendItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<PhysicalFriendItemViewModel> PhysicalFriendItemViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<PhysicalFriendItemViewModel>(this.PhysicalFriendItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException for any other view model type.
            this.InitializePhysicalFriendItem(((PhysicalFriendItemViewModel)(viewModel)));
        }

        public virtual PhysicalFriendItemViewModel CreatePhysicalFriendItem()
        {
            // A new Guid string per call keeps identifiers distinct.
            return ((PhysicalFriendItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new PhysicalFriendItemViewModel(this.EventAggregator);
        }

        public virtual void InitializePhysicalFriendItem(PhysicalFriendItemViewModel viewModel)
        {
            this.PhysicalFriendItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal comes after the base class's disposal work.
            this.PhysicalFriendItemViewModelManager.Remove(viewModel);
        }
    }
}

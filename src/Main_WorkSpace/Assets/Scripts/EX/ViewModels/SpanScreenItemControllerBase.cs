/*
 * Base controller that creates SpanScreenItem view models and keeps them in an injected manager.
 * Initialize adds a view model after the base setup, and DisposingViewModel removes it. No
 * commands are wired, so the controller only tracks items and creates new ones with GUID
 * identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SpanScreenItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _SpanScreenItemViewModelManager;

        public SpanScreenItemControllerBase()
        {
        }

        /// <summary>
        /// The container fills this under the "SpanScreenItem" name. It must be set before any
        /// Initialize or DisposingViewModel call.
        /// </summary>
        [uFrame.IOC.Inject("SpanScreenItem")]
        public IViewModelManager SpanScreenItemViewModelManager
        {
            get
            {
                return this._SpanScreenItemViewModelManager;
            }
            set
            {
                this._SpanScreenItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SpanScreenItemViewModel> SpanScreenItemViewModels
        {
            get
            {
                // OfType is lazy, so every enumeration reflects the manager's current
                // SpanScreenItemViewModel entries.
                return System.Linq.Enumerable.OfType<SpanScreenItemViewModel>(this.SpanScreenItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type arrives.
            this.InitializeSpanScreenItem(((SpanScreenItemViewModel)(viewModel)));
        }

        public virtual SpanScreenItemViewModel CreateSpanScreenItem()
        {
            // A new GUID string is the identifier on every call. The cast relies on Create
            // building its object through CreateEmpty.
            return ((SpanScreenItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SpanScreenItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeSpanScreenItem(SpanScreenItemViewModel viewModel)
        {
            this.SpanScreenItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs first; removal then drops the item from
            // SpanScreenItemViewModels.
            this.SpanScreenItemViewModelManager.Remove(viewModel);
        }
    }
}

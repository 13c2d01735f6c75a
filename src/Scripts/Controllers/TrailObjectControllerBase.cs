/*
 * Keeps a live set of TrailObjectViewModel objects, deriving straight from uFrame's Controller
 * rather than from StageElementController as the target and world controllers do.
 * InitializeTrailObject binds each view model's TrailMark4Recording command to
 * TrailMark4RecordingHandler, which casts the sender and calls the virtual TrailMark4Recording. It
 * then registers the view model in the manager injected as "TrailObject". DisposingViewModel
 * removes the view model after the base disposal runs.
 */
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Services;
using System;

namespace RenleDor.AEX
{


    public class TrailObjectControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _TrailObjectViewModelManager;
        
        public TrailObjectControllerBase()
            : base() {
        }
        
		/// <summary>
		/// This is null until injected. Registration, removal and TrailObjectViewModels all need it
		/// set first.
		/// </summary>
		[uFrame.IOC.Inject("TrailObject")]
        public uFrame.MVVM.IViewModelManager TrailObjectViewModelManager
        {
            
			get
            {
                return _TrailObjectViewModelManager;
            }
            set
            {
                _TrailObjectViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TrailObjectViewModel> TrailObjectViewModels
        {
            get
            {
                // This is a lazy filter: each enumeration walks the manager again.
                return TrailObjectViewModelManager.OfType<TrailObjectViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException unless the view model is a
            // TrailObjectViewModel.
            this.InitializeTrailObject(((TrailObjectViewModel)(viewModel)));
        }
        
        public virtual TrailObjectViewModel CreateTrailObject()
        {
            // A fresh GUID string per call is the identifier.
            return ((TrailObjectViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new TrailObjectViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeTrailObject(TrailObjectViewModel viewModel)
        {
            // Assignment replaces any action already set on the command, so only this handler runs
            // for it.
            viewModel.TrailMark4Recording.Action = TrailMark4RecordingHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.TrailObjectViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.TrailObjectViewModelManager.Remove(viewModel);
        }
        
        public virtual void TrailMark4Recording(TrailObjectViewModel viewModel)
        {
        }
        
        public virtual void TrailMark4RecordingHandler(TrailMark4RecordingCommand command)
        {
            // Any other sender type reaches TrailMark4Recording as null.
            this.TrailMark4Recording((command.Sender as TrailObjectViewModel));
        }
    }
}

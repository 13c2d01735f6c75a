/*
 * Base controller for CenterScreenViewModel instances: Initialize points the view model's
 * CloseToMain and ChangeCurrentScreenType commands at the handlers here and adds it to the manager
 * injected as CenterScreen, and DisposingViewModel removes it. Each handler casts the Sender and
 * forwards it to a virtual method that is empty here, so what the commands do is left to
 * overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CenterScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _CenterScreenViewModelManager;

        public CenterScreenControllerBase()
        {
        }

        [uFrame.IOC.Inject("CenterScreen")]
        public IViewModelManager CenterScreenViewModelManager
        {
            get
            {
                return this._CenterScreenViewModelManager;
            }
            set
            {
                this._CenterScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<CenterScreenViewModel> CenterScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<CenterScreenViewModel>(this.CenterScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Direct cast: another view model type throws InvalidCastException after
            // base.Initialize has already run.
            this.InitializeCenterScreen(((CenterScreenViewModel)(viewModel)));
        }

        public virtual CenterScreenViewModel CreateCenterScreen()
        {
            return ((CenterScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new CenterScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeCenterScreen(CenterScreenViewModel viewModel)
        {
            // Assigning Action replaces any earlier handler, so an override that sets its own must
            // do so after calling this method.
            viewModel.CloseToMain.Action = this.CloseToMainHandler;
            viewModel.ChangeCurrentScreenType.Action = this.ChangeCurrentScreenTypeHandler;
            this.CenterScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal, so the view model is still listed in
            // CenterScreenViewModels while base.DisposingViewModel runs.
            this.CenterScreenViewModelManager.Remove(viewModel);
        }

        public virtual void CloseToMain(CenterScreenViewModel viewModel)
        {
        }

        public virtual void ChangeCurrentScreenType(CenterScreenViewModel viewModel, Type arg)
        {
        }

        public virtual void CloseToMainHandler(CloseToMainCommand command)
        {
            this.CloseToMain((command.Sender as CenterScreenViewModel));
        }

        public virtual void ChangeCurrentScreenTypeHandler(ChangeCurrentScreenTypeCommand command)
        {
            // The command's Argument, a Type, is passed on unchanged; a Sender of another type
            // arrives as null.
            this.ChangeCurrentScreenType((command.Sender as CenterScreenViewModel), command.Argument);
        }
    }
}

/*
 * Binds a sub-screen to a VideoSubScreenViewModel. When a model is attached, CureentStageNumber,
 * StageName and RecordCount are copied from the view into it. Bind can mirror the model's
 * RecordCollectionItem collection as child views, forward StageName and RecordCount changes, and
 * route executed ActiveMinMapCmd commands to a hook. Commands flow back to the model through
 * BackVideoScreenCmd and ActiveMinMapCmd, and the latter can carry a bool argument.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using System;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
namespace RenleDor.AEX {
    /// <summary>
    /// A view that can be bound to the VideoSubScreenViewModel
    /// </summary>
    public partial class VideoSubScreenViewBase : CenterCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(VideoSubScreenViewModel); }
        }
        
        public VideoSubScreenViewModel VideoSubScreen {
            get {
                return ((VideoSubScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            VideoSubScreenViewModel toCast = ((VideoSubScreenViewModel)(model));
            // CureentStageNumber is seeded here but never bound below, so no hook in this class
            // reacts to later changes of it.
            toCast.CureentStageNumber = this._CureentStageNumber;
            toCast.StageName = this._StageName;
            toCast.RecordCount = this._RecordCount;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindRecordCollectionItem) {
                // For each item, the collection binding calls RecordCollectionItemCreateView to
                // build a child view, then calls RecordCollectionItemAdded or
                // RecordCollectionItemRemoved as items come and go. _RecordCollectionItemParent
                // and _RecordCollectionItemViewFirst are passed to BindToViewCollection unchanged.
                ViewBindings.BindToViewCollection(this, this.VideoSubScreen.RecordCollectionItem, this.RecordCollectionItemCreateView, this.RecordCollectionItemAdded, this.RecordCollectionItemRemoved, this._RecordCollectionItemParent, this._RecordCollectionItemViewFirst);
            }
            if (this._BindStageName) {
                ViewBindings.BindProperty(this, this.VideoSubScreen.StageNameProperty, this.StageNameChanged, this._StageNameOnlyWhenChanged);
            }
            if (this._BindActiveMinMapCmd) {
                ViewBindings.BindCommandExecuted(this, this.VideoSubScreen.ActiveMinMapCmd, this.ActiveMinMapCmdExecuted);
            }
            if (this._BindRecordCount) {
                ViewBindings.BindProperty(this, this.VideoSubScreen.RecordCountProperty, this.RecordCountChanged, this._RecordCountOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// By default, builds the child view with InstantiateView from the item's view model. An
        /// override must still return a ViewBase for the binding to add.
        /// </summary>
        public virtual ViewBase RecordCollectionItemCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks that receive the child view after it is added or before it is removed.
        /// </summary>
        public virtual void RecordCollectionItemAdded(ViewBase view) {
        }
        
        public virtual void RecordCollectionItemRemoved(ViewBase view) {
        }
        
        public virtual void StageNameChanged(string arg1) {
        }
        
        /// <summary>
        /// Empty hook that receives the executed command, including any Argument it carries.
        /// </summary>
        public virtual void ActiveMinMapCmdExecuted(ActiveMinMapCmdCommand command) {
        }
        
        public virtual void RecordCountChanged(int arg1) {
        }
        
        /// <summary>
        /// BackVideoScreenCmd has no Executed hook in Bind, so sending it produces no callback on
        /// this class.
        /// </summary>
        public virtual void ExecuteBackVideoScreenCmd() {
            this.VideoSubScreen.BackVideoScreenCmd.OnNext(new BackVideoScreenCmdCommand() {
                        Sender = this.VideoSubScreen});
        }
        
        public virtual void ExecuteBackVideoScreenCmd(BackVideoScreenCmdCommand command) {
            command.Sender = this.VideoSubScreen;
            this.VideoSubScreen.BackVideoScreenCmd.OnNext(command);
        }
        
        /// <summary>
        /// Overwrites Sender but keeps whatever Argument the caller put on the command.
        /// </summary>
        public virtual void ExecuteActiveMinMapCmd(ActiveMinMapCmdCommand command) {
            command.Sender = this.VideoSubScreen;
            this.VideoSubScreen.ActiveMinMapCmd.OnNext(command);
        }

		/// <summary>
		/// The only way here to send ActiveMinMapCmd without building the command yourself, since
		/// there is no parameterless version. For example, ExecuteActiveMinMapCmd(true) publishes a
		/// new command with Argument true and Sender set to the model.
		/// </summary>
		public virtual void ExecuteActiveMinMapCmd(bool arg)
		{
			this.VideoSubScreen.ActiveMinMapCmd.OnNext(new ActiveMinMapCmdCommand(){
						Sender = this.VideoSubScreen,
					    Argument = arg
					});
		}
    }
}

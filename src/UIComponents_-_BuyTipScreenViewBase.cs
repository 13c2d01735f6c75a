/*
 * Binds a purchase-prompt screen to a BuyTipScreenViewModel. When a model is attached,
 * InitializeViewModel seeds four of its properties from values held on the view. Bind then
 * forwards later State changes to StateChanged. The Execute methods push BuyGoldCmd, BuyDiamondCmd
 * and GetTicketCmd commands onto the model's command streams. StateChanged is empty here, so a
 * subclass must override it to redraw anything.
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
    /// A view that can be bound to the BuyTipScreenViewModel
    /// </summary>
    public partial class BuyTipScreenViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        /// <summary>
        /// Tells the framework which view model type this view expects; the BuyTipScreen accessor
        /// below casts to this same type.
        /// </summary>
        public override Type ViewModelType {
            get { return typeof(BuyTipScreenViewModel); }
        }
        
        public BuyTipScreenViewModel BuyTipScreen {
            get {
                // An explicit cast, so it throws InvalidCastException if a model of another type
                // is attached, and yields null when ViewModelObject is null.
                return ((BuyTipScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // Runs after base.InitializeViewModel, so these four assignments overwrite anything
            // the base set for the same properties.
            BuyTipScreenViewModel toCast = ((BuyTipScreenViewModel)(model));
            toCast.IsBuyDiamond = this._IsBuyDiamond;
            toCast.State = this._State;
            toCast.NeedDiamondCount = this._NeedDiamondCount;
            toCast.NeedBuyDiamondCount = this._NeedBuyDiamondCount;
        }
        
        public override void Bind() {
            base.Bind();
            // Only State is observed. IsBuyDiamond, NeedDiamondCount and NeedBuyDiamondCount are
            // copied once at initialization, and no hook in this class reacts to later changes to
            // them.
            if (this._BindState) {
                ViewBindings.BindProperty(this, this.BuyTipScreen.StateProperty, this.StateChanged, this._StateOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook that receives each new BuyTipState value; override it to update the screen.
        /// </summary>
        public virtual void StateChanged(BuyTipState arg1) {
        }
        
        /// <summary>
        /// Each call builds a fresh command with Sender set to the model, so whatever handles it
        /// can tell which screen's model raised it.
        /// </summary>
        public virtual void ExecuteBuyGoldCmd() {
            this.BuyTipScreen.BuyGoldCmd.OnNext(new BuyGoldCmdCommand() {
                        Sender = this.BuyTipScreen});
        }
        
        public virtual void ExecuteBuyDiamondCmd() {
            this.BuyTipScreen.BuyDiamondCmd.OnNext(new BuyDiamondCmdCommand() {
                        Sender = this.BuyTipScreen});
        }
        
        public virtual void ExecuteGetTicketCmd() {
            this.BuyTipScreen.GetTicketCmd.OnNext(new GetTicketCmdCommand() {
                        Sender = this.BuyTipScreen});
        }
        
        /// <summary>
        /// These overloads overwrite any Sender the caller set, so every command sent from this
        /// view names this view's model.
        /// </summary>
        public virtual void ExecuteBuyGoldCmd(BuyGoldCmdCommand command) {
            command.Sender = this.BuyTipScreen;
            this.BuyTipScreen.BuyGoldCmd.OnNext(command);
        }
        
        public virtual void ExecuteBuyDiamondCmd(BuyDiamondCmdCommand command) {
            command.Sender = this.BuyTipScreen;
            this.BuyTipScreen.BuyDiamondCmd.OnNext(command);
        }
        
        public virtual void ExecuteGetTicketCmd(GetTicketCmdCommand command) {
            command.Sender = this.BuyTipScreen;
            this.BuyTipScreen.GetTicketCmd.OnNext(command);
        }
    }
}

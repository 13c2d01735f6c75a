/*
 * Binds a diamond-purchase panel to a DiamondBuyTipPanelViewModel. InitializeViewModel copies the
 * view's Describe and NeedDiamondCount values into a newly attached model. Bind can route later
 * changes of both properties to change hooks, and ExecuteDiamondBuyCmd sends the purchase command
 * back to the model. Both hooks are empty virtual methods, so a subclass supplies the drawing.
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
    /// A view that can be bound to the DiamondBuyTipPanelViewModel
    /// </summary>
    public partial class DiamondBuyTipPanelViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(DiamondBuyTipPanelViewModel); }
        }
        
        public DiamondBuyTipPanelViewModel DiamondBuyTipPanel {
            get {
                return ((DiamondBuyTipPanelViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // Runs after the base initialization, so these values replace any that the base set
            // for the same properties.
            DiamondBuyTipPanelViewModel toCast = ((DiamondBuyTipPanelViewModel)(model));
            toCast.Describe = this._Describe;
            toCast.NeedDiamondCount = this._NeedDiamondCount;
        }
        
        public override void Bind() {
            base.Bind();
            // Each property binding is switched on by its own _Bind flag. The matching
            // OnlyWhenChanged flag is handed to BindProperty unchanged.
            if (this._BindDescribe) {
                ViewBindings.BindProperty(this, this.DiamondBuyTipPanel.DescribeProperty, this.DescribeChanged, this._DescribeOnlyWhenChanged);
            }
            if (this._BindNeedDiamondCount) {
                ViewBindings.BindProperty(this, this.DiamondBuyTipPanel.NeedDiamondCountProperty, this.NeedDiamondCountChanged, this._NeedDiamondCountOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook that receives the new description text.
        /// </summary>
        public virtual void DescribeChanged(string arg1) {
        }
        
        /// <summary>
        /// Empty hook that receives the new required diamond count as an int.
        /// </summary>
        public virtual void NeedDiamondCountChanged(int arg1) {
        }
        
        public virtual void ExecuteDiamondBuyCmd() {
            this.DiamondBuyTipPanel.DiamondBuyCmd.OnNext(new DiamondBuyCmdCommand() {
                        Sender = this.DiamondBuyTipPanel});
        }
        
        /// <summary>
        /// Overwrites any Sender the caller set before publishing the command.
        /// </summary>
        public virtual void ExecuteDiamondBuyCmd(DiamondBuyCmdCommand command) {
            command.Sender = this.DiamondBuyTipPanel;
            this.DiamondBuyTipPanel.DiamondBuyCmd.OnNext(command);
        }
    }
}

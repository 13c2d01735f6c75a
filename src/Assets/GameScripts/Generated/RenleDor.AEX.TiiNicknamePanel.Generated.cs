/*
 * Backs a nickname panel view model with two string properties, nickname and tip, and one
 * parameterless OK command. Bind creates the property and signal objects, the plain string
 * accessors read and write through them, and the Fill methods list them for the framework's
 * property and command lookup. The backing fields start null, so every accessor and
 * ExecuteOKButtonClicked depends on Bind having run first.
 */
using UnityEngine;
using UFrame = uFrame.MVVM;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;

namespace RenleDor.AEX {

    
    /// <summary>
    /// Base class for TIINicknamePanelViewModel
    /// <para>To override this view model, you can edit 'TiiNicknamePanel.cs'</para>
    /// <para>This allows you to modify the view model and update without worrying about overwriting data.</para> 
    /// </summary>    
    public class TIINicknamePanelViewModelBase : ViewModel {

        private uFrame.MVVM.P<string> _nicknameProperty;
        
        private uFrame.MVVM.P<string> _tipProperty;
        
        private uFrame.MVVM.Signal<OKButtonClickedCommand> _OKButtonClicked;
        
        public TIINicknamePanelViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<string> nicknameProperty {
            get {
                return _nicknameProperty;
            }
            set {
                _nicknameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> tipProperty {
            get {
                return _tipProperty;
            }
            set {
                _tipProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through nicknameProperty's Value, so a set here reaches whatever is
        /// bound to that property rather than a plain field.
        /// </summary>
        public virtual string nickname {
            get {
                return this.nicknameProperty.Value;
            }
            set {
                this.nicknameProperty.Value = value;
            }
        }
        
        public virtual string tip {
            get {
                return this.tipProperty.Value;
            }
            set {
                this.tipProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OKButtonClickedCommand> OKButtonClicked {
            get {
                return _OKButtonClicked;
            }
            set {
                _OKButtonClicked = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // The name strings given to each P match the nickname and tip accessors; the signal is
            // built before the properties, and each Bind call replaces any earlier instances.
            this.OKButtonClicked = new uFrame.MVVM.Signal<OKButtonClickedCommand>(this);
            this._nicknameProperty = new uFrame.MVVM.P<string>(this, "nickname");
            this._tipProperty = new uFrame.MVVM.P<string>(this, "tip");
        }
        
        public virtual void ExecuteOKButtonClicked() {
            // A new command object is made on every call and pushed through OKButtonClicked; no
            // argument is taken, matching the void ParameterType registered in FillCommands.
            var command = new OKButtonClickedCommand();
            this.OKButtonClicked.OnNext(command);
        }
        
        /// <summary>
        /// Read and Write only defer to the base class, so nickname and tip are not read or written
        /// by this class.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("OKButtonClicked", this.OKButtonClicked) {
                    ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_nicknameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_tipProperty, false, false, false, false));
        }
    }
}

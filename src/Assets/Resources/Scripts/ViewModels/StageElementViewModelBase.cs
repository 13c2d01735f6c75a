/*
 * Holds eleven observable boolean flags shared by stage elements and one Mark4Recording signal
 * that takes no argument. Each flag lives in a P<bool> that Bind creates after base.Bind, and each
 * plain bool property reads and writes its wrapper's Value, so none may be used before Bind. Read,
 * Write and FillProperties handle the eleven flags in one fixed order under their property names.
 * CollectableObjectViewModelBase shows the pattern subclasses follow: call these methods first,
 * then append their own members.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    /// <summary>
    /// StageElementViewModel derives from this, and CollectableObjectViewModelBase derives from
    /// StageElementViewModel, so every collectable carries these flags too.
    /// </summary>
    public class StageElementViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// Each flag is a P&lt;bool&gt; field that stays null until Bind. Reading or setting its
        /// bool property before then throws NullReferenceException.
        /// </summary>
        private P<bool> _CanBreakProperty;
        
        private P<bool> _CanCheckEdgeProperty;
        
        private P<bool> _CanBlockCreationProperty;
        
        private P<bool> _CanAutoCreateProperty;
        
        private P<bool> _CanCheckOuterEdgeProperty;
        
        private P<bool> _CanPauseCreationProperty;
        
        private P<bool> _IgnoreMagnifyProperty;
        
        private P<bool> _IsStarProperty;
        
        private P<bool> _IsStoneProperty;
        
        private P<bool> _IsBlackHoleProperty;
        
        private P<bool> _IsPathObjectProperty;
        
        /// <summary>
        /// Backs ExecuteMark4Recording; Bind creates it alongside the flags.
        /// </summary>
        private Signal<Mark4RecordingCommand> _Mark4Recording;

        /// <summary>
        /// Creates nothing itself; a new instance has every wrapper and the signal null until Bind
        /// runs.
        /// </summary>
        public StageElementViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// The wrapper accessors are virtual and settable, and the bool properties go through them.
        /// FillProperties, however, reads the fields directly, so a subclass override that returns
        /// a different wrapper changes what CanBreak sees but not what FillProperties lists. The
        /// same holds for the ten wrapper accessors below.
        /// </summary>
        public virtual P<bool> CanBreakProperty {
            get {
                return _CanBreakProperty;
            }
            set {
                _CanBreakProperty = value;
            }
        }

        public virtual P<bool> CanCheckEdgeProperty {
            get {
                return _CanCheckEdgeProperty;
            }
            set {
                _CanCheckEdgeProperty = value;
            }
        }

        public virtual P<bool> CanBlockCreationProperty {
            get {
                return _CanBlockCreationProperty;
            }
            set {
                _CanBlockCreationProperty = value;
            }
        }

        public virtual P<bool> CanAutoCreateProperty {
            get {
                return _CanAutoCreateProperty;
            }
            set {
                _CanAutoCreateProperty = value;
            }
        }

        public virtual P<bool> CanCheckOuterEdgeProperty {
            get {
                return _CanCheckOuterEdgeProperty;
            }
            set {
                _CanCheckOuterEdgeProperty = value;
            }
        }

        public virtual P<bool> CanPauseCreationProperty {
            get {
                return _CanPauseCreationProperty;
            }
            set {
                _CanPauseCreationProperty = value;
            }
        }

        public virtual P<bool> IgnoreMagnifyProperty {
            get {
                return _IgnoreMagnifyProperty;
            }
            set {
                _IgnoreMagnifyProperty = value;
            }
        }

        public virtual P<bool> IsStarProperty {
            get {
                return _IsStarProperty;
            }
            set {
                _IsStarProperty = value;
            }
        }

        public virtual P<bool> IsStoneProperty {
            get {
                return _IsStoneProperty;
            }
            set {
                _IsStoneProperty = value;
            }
        }

        public virtual P<bool> IsBlackHoleProperty {
            get {
                return _IsBlackHoleProperty;
            }
            set {
                _IsBlackHoleProperty = value;
            }
        }

        public virtual P<bool> IsPathObjectProperty {
            get {
                return _IsPathObjectProperty;
            }
            set {
                _IsPathObjectProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes CanBreakProperty.Value. Views bound to the "CanBreak" property observe
        /// this same wrapper, and the ten flags below work the same way.
        /// </summary>
        public virtual bool CanBreak {
            get {
                return CanBreakProperty.Value;
            }
            set {
                CanBreakProperty.Value = value;
            }
        }

        public virtual bool CanCheckEdge {
            get {
                return CanCheckEdgeProperty.Value;
            }
            set {
                CanCheckEdgeProperty.Value = value;
            }
        }

        public virtual bool CanBlockCreation {
            get {
                return CanBlockCreationProperty.Value;
            }
            set {
                CanBlockCreationProperty.Value = value;
            }
        }

        public virtual bool CanAutoCreate {
            get {
                return CanAutoCreateProperty.Value;
            }
            set {
                CanAutoCreateProperty.Value = value;
            }
        }

        public virtual bool CanCheckOuterEdge {
            get {
                return CanCheckOuterEdgeProperty.Value;
            }
            set {
                CanCheckOuterEdgeProperty.Value = value;
            }
        }

        public virtual bool CanPauseCreation {
            get {
                return CanPauseCreationProperty.Value;
            }
            set {
                CanPauseCreationProperty.Value = value;
            }
        }

        public virtual bool IgnoreMagnify {
            get {
                return IgnoreMagnifyProperty.Value;
            }
            set {
                IgnoreMagnifyProperty.Value = value;
            }
        }

        public virtual bool IsStar {
            get {
                return IsStarProperty.Value;
            }
            set {
                IsStarProperty.Value = value;
            }
        }

        public virtual bool IsStone {
            get {
                return IsStoneProperty.Value;
            }
            set {
                IsStoneProperty.Value = value;
            }
        }

        public virtual bool IsBlackHole {
            get {
                return IsBlackHoleProperty.Value;
            }
            set {
                IsBlackHoleProperty.Value = value;
            }
        }

        public virtual bool IsPathObject {
            get {
                return IsPathObjectProperty.Value;
            }
            set {
                IsPathObjectProperty.Value = value;
            }
        }

        /// <summary>
        /// The setter replaces the signal outright, so an Action set on the previous signal does
        /// not carry over to the new one.
        /// </summary>
        public virtual Signal<Mark4RecordingCommand> Mark4Recording {
            get {
                return _Mark4Recording;
            }
            set {
                _Mark4Recording = value;
            }
        }

        /// <summary>
        /// base.Bind runs first so inherited members exist. Each string passed to P&lt;bool&gt; is
        /// the flag's property name, which is also the key Read and Write use.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.Mark4Recording = new Signal<Mark4RecordingCommand>(this);
            this._CanBreakProperty = new P<bool>(this, "CanBreak");
            this._CanCheckEdgeProperty = new P<bool>(this, "CanCheckEdge");
            this._CanBlockCreationProperty = new P<bool>(this, "CanBlockCreation");
            this._CanAutoCreateProperty = new P<bool>(this, "CanAutoCreate");
            this._CanCheckOuterEdgeProperty = new P<bool>(this, "CanCheckOuterEdge");
            this._CanPauseCreationProperty = new P<bool>(this, "CanPauseCreation");
            this._IgnoreMagnifyProperty = new P<bool>(this, "IgnoreMagnify");
            this._IsStarProperty = new P<bool>(this, "IsStar");
            this._IsStoneProperty = new P<bool>(this, "IsStone");
            this._IsBlackHoleProperty = new P<bool>(this, "IsBlackHole");
            // This is the last wrapper created; from here on, every plain flag property can be
            // used.
            this._IsPathObjectProperty = new P<bool>(this, "IsPathObject");
        }
        
        /// <summary>
        /// Each call sends a new, empty Mark4RecordingCommand. Bind must have created the signal,
        /// or this throws NullReferenceException.
        /// </summary>
        public virtual void ExecuteMark4Recording() {
            Mark4Recording.OnNext(new Mark4RecordingCommand());
        }
        
        /// <summary>
        /// Restores the flags after base.Read, in the order and under the keys Write uses. A
        /// subclass's Read, such as CollectableObjectViewModelBase's, calls this first and then
        /// reads its own values.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Assigning through the plain properties sets each wrapper's Value, so Bind must
            // already have run.
            this.CanBreak = stream.DeserializeBool("CanBreak");
            this.CanCheckEdge = stream.DeserializeBool("CanCheckEdge");
            this.CanBlockCreation = stream.DeserializeBool("CanBlockCreation");
            this.CanAutoCreate = stream.DeserializeBool("CanAutoCreate");
            this.CanCheckOuterEdge = stream.DeserializeBool("CanCheckOuterEdge");
            this.CanPauseCreation = stream.DeserializeBool("CanPauseCreation");
            this.IgnoreMagnify = stream.DeserializeBool("IgnoreMagnify");
            this.IsStar = stream.DeserializeBool("IsStar");
            this.IsStone = stream.DeserializeBool("IsStone");
            this.IsBlackHole = stream.DeserializeBool("IsBlackHole");
            this.IsPathObject = stream.DeserializeBool("IsPathObject");
        }
        
        /// <summary>
        /// Mirrors Read: base state first, then the eleven flags by name. For example, an element
        /// with IsStone true and every other flag false writes eleven keys, with only "IsStone"
        /// true.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("CanBreak", CanBreak);
            stream.SerializeBool("CanCheckEdge", CanCheckEdge);
            stream.SerializeBool("CanBlockCreation", CanBlockCreation);
            stream.SerializeBool("CanAutoCreate", CanAutoCreate);
            stream.SerializeBool("CanCheckOuterEdge", CanCheckOuterEdge);
            stream.SerializeBool("CanPauseCreation", CanPauseCreation);
            stream.SerializeBool("IgnoreMagnify", IgnoreMagnify);
            stream.SerializeBool("IsStar", IsStar);
            stream.SerializeBool("IsStone", IsStone);
            stream.SerializeBool("IsBlackHole", IsBlackHole);
            stream.SerializeBool("IsPathObject", IsPathObject);
        }

        /// <summary>
        /// Registers the single command with ParameterType void, since Mark4RecordingCommand is
        /// sent without an argument. Subclasses append theirs after this.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Mark4Recording", this.Mark4Recording) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Passes the wrapper fields directly, in the same order as Read and Write, each with all
        /// four flags false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._CanBreakProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanCheckEdgeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanBlockCreationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanAutoCreateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanCheckOuterEdgeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanPauseCreationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IgnoreMagnifyProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsStarProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsStoneProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsBlackHoleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsPathObjectProperty, false, false, false, false));
        }
    }
}

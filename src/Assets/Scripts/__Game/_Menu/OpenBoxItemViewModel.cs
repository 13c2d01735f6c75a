/*
 * Holds the bindable state of one open-box item (three flags, three integers and an OpenBoxState)
 * and seven parameterless commands, all on top of the uFrame ViewModel base. Bind must run first.
 * It creates the seven Signal objects and the seven value holders, and every wrapper property,
 * Execute method, Read, Write and Fill method then works through those objects. The Execute
 * methods push a fresh command through the matching Signal. Read and Write move the seven values
 * to and from a serializer stream under string keys. FillCommands and FillProperties hand the same
 * signals and holders to the base class, in the order Bind created them.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class OpenBoxItemViewModel : ViewModel {
        /// <summary>
        /// The seven value-holder fields stay null until Bind assigns them. FillProperties reads
        /// these fields directly, not through the virtual properties below.
        /// </summary>
        private P<bool> _IsHaveBoxProperty;
        
        private P<bool> _IsOpeningBoxProperty;
        
        private P<int> _RemainTimeProperty;
        
        private P<int> _NeedDiamondProperty;
        
        private P<bool> _CanOpenBoxProperty;
        
        private P<int> _IndexProperty;
        
        private P<OpenBoxState> _OpenBoxItemStateProperty;
        
        /// <summary>
        /// The seven command signals, each typed by its own empty command class. They stay null
        /// until Bind assigns them through the matching property setters.
        /// </summary>
        private Signal<OpenBoxFreeCommand> _OpenBoxFree;
        
        private Signal<PayForOpenBoxCommand> _PayForOpenBox;
        
        private Signal<CollectBoxCommand> _CollectBox;
        
        private Signal<RefreshOpenBoxItemCommand> _RefreshOpenBoxItem;
        
        private Signal<GetTemporaryBoxCommand> _GetTemporaryBox;
        
        private Signal<CollectBoxAtBoxTipScreenCommand> _CollectBoxAtBoxTipScreen;
        
        private Signal<TipScreenPayForOpenBoxCommand> _TipScreenPayForOpenBox;

        public OpenBoxItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// The setter swaps the whole holder object, not its value. A holder set here is what the
        /// bool wrapper and Write use, while FillProperties still reads the field.
        /// </summary>
        public virtual P<bool> IsHaveBoxProperty {
            get {
                return _IsHaveBoxProperty;
            }
            set {
                _IsHaveBoxProperty = value;
            }
        }

        public virtual P<bool> IsOpeningBoxProperty {
            get {
                return _IsOpeningBoxProperty;
            }
            set {
                _IsOpeningBoxProperty = value;
            }
        }

        public virtual P<int> RemainTimeProperty {
            get {
                return _RemainTimeProperty;
            }
            set {
                _RemainTimeProperty = value;
            }
        }

        public virtual P<int> NeedDiamondProperty {
            get {
                return _NeedDiamondProperty;
            }
            set {
                _NeedDiamondProperty = value;
            }
        }

        public virtual P<bool> CanOpenBoxProperty {
            get {
                return _CanOpenBoxProperty;
            }
            set {
                _CanOpenBoxProperty = value;
            }
        }

        public virtual P<int> IndexProperty {
            get {
                return _IndexProperty;
            }
            set {
                _IndexProperty = value;
            }
        }

        public virtual P<OpenBoxState> OpenBoxItemStateProperty {
            get {
                return _OpenBoxItemStateProperty;
            }
            set {
                _OpenBoxItemStateProperty = value;
            }
        }

        /// <summary>
        /// Each plain-typed property below forwards to .Value of its holder property. Reading or
        /// writing one before Bind throws a NullReferenceException, because the holder is still
        /// null.
        /// </summary>
        public virtual bool IsHaveBox {
            get {
                return IsHaveBoxProperty.Value;
            }
            set {
                IsHaveBoxProperty.Value = value;
            }
        }

        public virtual bool IsOpeningBox {
            get {
                return IsOpeningBoxProperty.Value;
            }
            set {
                IsOpeningBoxProperty.Value = value;
            }
        }

        public virtual int RemainTime {
            get {
                return RemainTimeProperty.Value;
            }
            set {
                RemainTimeProperty.Value = value;
            }
        }

        public virtual int NeedDiamond {
            get {
                return NeedDiamondProperty.Value;
            }
            set {
                NeedDiamondProperty.Value = value;
            }
        }

        public virtual bool CanOpenBox {
            get {
                return CanOpenBoxProperty.Value;
            }
            set {
                CanOpenBoxProperty.Value = value;
            }
        }

        public virtual int Index {
            get {
                return IndexProperty.Value;
            }
            set {
                IndexProperty.Value = value;
            }
        }

        /// <summary>
        /// The enum value is stored in the holder as an OpenBoxState, and is converted to and from
        /// int only in Read and Write.
        /// </summary>
        public virtual OpenBoxState OpenBoxItemState {
            get {
                return OpenBoxItemStateProperty.Value;
            }
            set {
                OpenBoxItemStateProperty.Value = value;
            }
        }

        /// <summary>
        /// The signal properties are assigned by Bind through these setters. A subclass overriding
        /// a setter therefore sees the instance Bind creates.
        /// </summary>
        public virtual Signal<OpenBoxFreeCommand> OpenBoxFree {
            get {
                return _OpenBoxFree;
            }
            set {
                _OpenBoxFree = value;
            }
        }

        public virtual Signal<PayForOpenBoxCommand> PayForOpenBox {
            get {
                return _PayForOpenBox;
            }
            set {
                _PayForOpenBox = value;
            }
        }

        public virtual Signal<CollectBoxCommand> CollectBox {
            get {
                return _CollectBox;
            }
            set {
                _CollectBox = value;
            }
        }

        public virtual Signal<RefreshOpenBoxItemCommand> RefreshOpenBoxItem {
            get {
                return _RefreshOpenBoxItem;
            }
            set {
                _RefreshOpenBoxItem = value;
            }
        }

        public virtual Signal<GetTemporaryBoxCommand> GetTemporaryBox {
            get {
                return _GetTemporaryBox;
            }
            set {
                _GetTemporaryBox = value;
            }
        }

        public virtual Signal<CollectBoxAtBoxTipScreenCommand> CollectBoxAtBoxTipScreen {
            get {
                return _CollectBoxAtBoxTipScreen;
            }
            set {
                _CollectBoxAtBoxTipScreen = value;
            }
        }

        public virtual Signal<TipScreenPayForOpenBoxCommand> TipScreenPayForOpenBox {
            get {
                return _TipScreenPayForOpenBox;
            }
            set {
                _TipScreenPayForOpenBox = value;
            }
        }

        /// <summary>
        /// base.Bind runs before anything here, so the base class's own setup comes first. The
        /// signals are created before the value holders, and neither group reads the other.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.OpenBoxFree = new Signal<OpenBoxFreeCommand>(this);
            this.PayForOpenBox = new Signal<PayForOpenBoxCommand>(this);
            this.CollectBox = new Signal<CollectBoxCommand>(this);
            this.RefreshOpenBoxItem = new Signal<RefreshOpenBoxItemCommand>(this);
            this.GetTemporaryBox = new Signal<GetTemporaryBoxCommand>(this);
            this.CollectBoxAtBoxTipScreen = new Signal<CollectBoxAtBoxTipScreenCommand>(this);
            this.TipScreenPayForOpenBox = new Signal<TipScreenPayForOpenBoxCommand>(this);
            // Each holder gets the same name string that Read, Write and FillProperties use for
            // that value, so the names stay in step across all four places.
            this._IsHaveBoxProperty = new P<bool>(this, "IsHaveBox");
            this._IsOpeningBoxProperty = new P<bool>(this, "IsOpeningBox");
            this._RemainTimeProperty = new P<int>(this, "RemainTime");
            this._NeedDiamondProperty = new P<int>(this, "NeedDiamond");
            this._CanOpenBoxProperty = new P<bool>(this, "CanOpenBox");
            this._IndexProperty = new P<int>(this, "Index");
            this._OpenBoxItemStateProperty = new P<OpenBoxState>(this, "OpenBoxItemState");
        }
        
        /// <summary>
        /// Every call sends a new, empty command object; none of the commands carries data,
        /// matching ParameterType void in FillCommands.
        /// </summary>
        public virtual void ExecuteOpenBoxFree() {
            OpenBoxFree.OnNext(new OpenBoxFreeCommand());
        }
        
        public virtual void ExecutePayForOpenBox() {
            PayForOpenBox.OnNext(new PayForOpenBoxCommand());
        }
        
        public virtual void ExecuteCollectBox() {
            CollectBox.OnNext(new CollectBoxCommand());
        }
        
        public virtual void ExecuteRefreshOpenBoxItem() {
            RefreshOpenBoxItem.OnNext(new RefreshOpenBoxItemCommand());
        }
        
        public virtual void ExecuteGetTemporaryBox() {
            GetTemporaryBox.OnNext(new GetTemporaryBoxCommand());
        }
        
        public virtual void ExecuteCollectBoxAtBoxTipScreen() {
            CollectBoxAtBoxTipScreen.OnNext(new CollectBoxAtBoxTipScreenCommand());
        }
        
        public virtual void ExecuteTipScreenPayForOpenBox() {
            TipScreenPayForOpenBox.OnNext(new TipScreenPayForOpenBoxCommand());
        }

        /// <summary>
        /// Values are read back under the same keys Write uses. A key spelled differently in one of
        /// the two breaks the round trip for that value.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.IsHaveBox = stream.DeserializeBool("IsHaveBox");
            this.IsOpeningBox = stream.DeserializeBool("IsOpeningBox");
            this.RemainTime = stream.DeserializeInt("RemainTime");
            this.NeedDiamond = stream.DeserializeInt("NeedDiamond");
            this.CanOpenBox = stream.DeserializeBool("CanOpenBox");
            this.Index = stream.DeserializeInt("Index");
            // The enum travels as its underlying int. For example, 2 read from the stream becomes
            // (OpenBoxState)2 even if OpenBoxState defines no member with that value, because a C#
            // enum cast does not check.
            this.OpenBoxItemState = ((OpenBoxState)(stream.DeserializeInt("OpenBoxItemState")));
        }
        
        /// <summary>
        /// base.Write runs first so the base class's data precedes these seven keyed values.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsHaveBox", IsHaveBox);
            stream.SerializeBool("IsOpeningBox", IsOpeningBox);
            stream.SerializeInt("RemainTime", RemainTime);
            stream.SerializeInt("NeedDiamond", NeedDiamond);
            stream.SerializeBool("CanOpenBox", CanOpenBox);
            stream.SerializeInt("Index", Index);
            // The cast to int is the counterpart of the cast in Read.
            stream.SerializeInt("OpenBoxItemState", ((int)(OpenBoxItemState)));
        }

        /// <summary>
        /// Registers the seven signals under their property names, in the same order Bind creates
        /// them, each marked as taking no parameter.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("OpenBoxFree", this.OpenBoxFree) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("PayForOpenBox", this.PayForOpenBox) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("CollectBox", this.CollectBox) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("RefreshOpenBoxItem", this.RefreshOpenBoxItem) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("GetTemporaryBox", this.GetTemporaryBox) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("CollectBoxAtBoxTipScreen", this.CollectBoxAtBoxTipScreen) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("TipScreenPayForOpenBox", this.TipScreenPayForOpenBox) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Registers the seven holders by their backing fields, which are only set after Bind.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsHaveBoxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsOpeningBoxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RemainTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NeedDiamondProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanOpenBoxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IndexProperty, false, false, false, false));
            // Only this entry, the single enum-typed value, passes true as the third flag; the
            // other six pass false for all four flags.
            list.Add(new ViewModelPropertyInfo(this._OpenBoxItemStateProperty, false, false, true, false));
        }
    }
}

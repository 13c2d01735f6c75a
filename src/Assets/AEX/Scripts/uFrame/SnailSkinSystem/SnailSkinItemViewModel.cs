/*
 * Holds one skin entry's observable state: id, selection, ownership, display name, sort order,
 * level and description. Each value sits in a P<T> wrapper whose Value the matching plain property
 * reads and writes, and the class also has three command signals. Bind creates every signal and
 * wrapper, so no plain property or Execute method may be used before it runs. Each Execute method
 * pushes a new command into its signal, whose Action the controller assigns. Read and Write move
 * all seven values through a serializer stream under their property names, and FillCommands and
 * FillProperties list the same members for uFrame.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class SnailSkinItemViewModel : ViewModel {
        /// <summary>
        /// Each wrapper field stays null until Bind. The plain properties dereference it, so using
        /// one earlier throws NullReferenceException.
        /// </summary>
        private P<int> _SkinIdProperty;
        
        private P<bool> _IsSelectProperty;
        
        private P<bool> _IsOwnProperty;
        
        private P<string> _SkinNameProperty;
        
        private P<int> _SortOrderProperty;
        
        private P<int> _SkinLevelProperty;
        
        private P<string> _SkinDescribeProperty;
        
        /// <summary>
        /// The Execute methods send commands through these signals, and SnailSkinItemControllerBase
        /// sets each signal's Action to its handler.
        /// </summary>
        private Signal<ChangeCurrentSkinCmdCommand> _ChangeCurrentSkinCmd;
        
        private Signal<RefreshItemCommand> _RefreshItem;
        
        private Signal<RefreshItemFontCommand> _RefreshItemFont;

        /// <summary>
        /// Nothing is created here; signals and wrappers come from Bind.
        /// </summary>
        public SnailSkinItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<int> SkinIdProperty {
            get {
                return _SkinIdProperty;
            }
            set {
                _SkinIdProperty = value;
            }
        }

        public virtual P<bool> IsSelectProperty {
            get {
                return _IsSelectProperty;
            }
            set {
                _IsSelectProperty = value;
            }
        }

        public virtual P<bool> IsOwnProperty {
            get {
                return _IsOwnProperty;
            }
            set {
                _IsOwnProperty = value;
            }
        }

        public virtual P<string> SkinNameProperty {
            get {
                return _SkinNameProperty;
            }
            set {
                _SkinNameProperty = value;
            }
        }

        public virtual P<int> SortOrderProperty {
            get {
                return _SortOrderProperty;
            }
            set {
                _SortOrderProperty = value;
            }
        }

        public virtual P<int> SkinLevelProperty {
            get {
                return _SkinLevelProperty;
            }
            set {
                _SkinLevelProperty = value;
            }
        }

        public virtual P<string> SkinDescribeProperty {
            get {
                return _SkinDescribeProperty;
            }
            set {
                _SkinDescribeProperty = value;
            }
        }

        /// <summary>
        /// SnailSkinItemController compares this id with the user's equipped skin to decide each
        /// item's IsSelect, and uses it as the key into the skin table.
        /// </summary>
        public virtual int SkinId {
            get {
                return SkinIdProperty.Value;
            }
            set {
                SkinIdProperty.Value = value;
            }
        }

        /// <summary>
        /// SnailSkinItemView mirrors changes of this value into its toggle, and checks it before
        /// sending ChangeCurrentSkinCmd.
        /// </summary>
        public virtual bool IsSelect {
            get {
                return IsSelectProperty.Value;
            }
            set {
                IsSelectProperty.Value = value;
            }
        }

        /// <summary>
        /// When the skin is chosen, this flag decides whether it is equipped or the selection goes
        /// back to the equipped skin.
        /// </summary>
        public virtual bool IsOwn {
            get {
                return IsOwnProperty.Value;
            }
            set {
                IsOwnProperty.Value = value;
            }
        }

        /// <summary>
        /// RefreshItemFont sets this to the localized text named by the skin table's "name" entry,
        /// and the view writes it into its child Text.
        /// </summary>
        public virtual string SkinName {
            get {
                return SkinNameProperty.Value;
            }
            set {
                SkinNameProperty.Value = value;
            }
        }

        /// <summary>
        /// This class only stores, serializes and lists SortOrder, SkinLevel and SkinDescribe.
        /// </summary>
        public virtual int SortOrder {
            get {
                return SortOrderProperty.Value;
            }
            set {
                SortOrderProperty.Value = value;
            }
        }

        public virtual int SkinLevel {
            get {
                return SkinLevelProperty.Value;
            }
            set {
                SkinLevelProperty.Value = value;
            }
        }

        public virtual string SkinDescribe {
            get {
                return SkinDescribeProperty.Value;
            }
            set {
                SkinDescribeProperty.Value = value;
            }
        }

        public virtual Signal<ChangeCurrentSkinCmdCommand> ChangeCurrentSkinCmd {
            get {
                return _ChangeCurrentSkinCmd;
            }
            set {
                _ChangeCurrentSkinCmd = value;
            }
        }

        public virtual Signal<RefreshItemCommand> RefreshItem {
            get {
                return _RefreshItem;
            }
            set {
                _RefreshItem = value;
            }
        }

        public virtual Signal<RefreshItemFontCommand> RefreshItemFont {
            get {
                return _RefreshItemFont;
            }
            set {
                _RefreshItemFont = value;
            }
        }

        /// <summary>
        /// base.Bind runs first. Each P&lt;T&gt; is given its plain property's name, which is the
        /// same key that Read and Write use.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.ChangeCurrentSkinCmd = new Signal<ChangeCurrentSkinCmdCommand>(this);
            this.RefreshItem = new Signal<RefreshItemCommand>(this);
            this.RefreshItemFont = new Signal<RefreshItemFontCommand>(this);
            this._SkinIdProperty = new P<int>(this, "SkinId");
            this._IsSelectProperty = new P<bool>(this, "IsSelect");
            this._IsOwnProperty = new P<bool>(this, "IsOwn");
            this._SkinNameProperty = new P<string>(this, "SkinName");
            this._SortOrderProperty = new P<int>(this, "SortOrder");
            this._SkinLevelProperty = new P<int>(this, "SkinLevel");
            this._SkinDescribeProperty = new P<string>(this, "SkinDescribe");
        }
        
        public virtual void ExecuteChangeCurrentSkinCmd() {
            // Each call makes a fresh command with no fields, so the handler knows which item sent
            // it only through the command's Sender.
            ChangeCurrentSkinCmd.OnNext(new ChangeCurrentSkinCmdCommand());
        }
        
        public virtual void ExecuteRefreshItem() {
            RefreshItem.OnNext(new RefreshItemCommand());
        }
        
        public virtual void ExecuteRefreshItemFont() {
            RefreshItemFont.OnNext(new RefreshItemFontCommand());
        }

        /// <summary>
        /// base.Read runs first. The keys and order match Write, so a stream written by Write reads
        /// back all seven values.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.SkinId = stream.DeserializeInt("SkinId");
            this.IsSelect = stream.DeserializeBool("IsSelect");
            this.IsOwn = stream.DeserializeBool("IsOwn");
            this.SkinName = stream.DeserializeString("SkinName");
            this.SortOrder = stream.DeserializeInt("SortOrder");
            this.SkinLevel = stream.DeserializeInt("SkinLevel");
            this.SkinDescribe = stream.DeserializeString("SkinDescribe");
        }
        
        /// <summary>
        /// Writes through the plain properties, so Bind must already have run.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("SkinId", SkinId);
            stream.SerializeBool("IsSelect", IsSelect);
            stream.SerializeBool("IsOwn", IsOwn);
            stream.SerializeString("SkinName", SkinName);
            stream.SerializeInt("SortOrder", SortOrder);
            stream.SerializeInt("SkinLevel", SkinLevel);
            stream.SerializeString("SkinDescribe", SkinDescribe);
        }

        /// <summary>
        /// All three commands are listed with ParameterType void, since none of them carries an
        /// argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ChangeCurrentSkinCmd", this.ChangeCurrentSkinCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("RefreshItem", this.RefreshItem) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("RefreshItemFont", this.RefreshItemFont) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Lists the seven wrapper fields in the same order as Read and Write, each with all four
        /// flags false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._SkinIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsSelectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsOwnProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SkinNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SortOrderProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SkinLevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SkinDescribeProperty, false, false, false, false));
        }
    }
}

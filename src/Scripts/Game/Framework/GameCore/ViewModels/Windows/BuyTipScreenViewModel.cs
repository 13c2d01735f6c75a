/*
 * Holds the observable values and commands for a purchase prompt screen built on
 * MenuCommonScreenViewModel. Bind creates three command signals and four named P fields. The
 * public value accessors then read and write through those fields, so they depend on Bind having
 * run. The Execute methods push a new command object into the matching signal, and FillCommands
 * and FillProperties hand the same signals and fields to the framework by name. Read and Write
 * persist State and the two diamond counts under fixed string keys.
 */
using System.Collections.Generic;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public partial class BuyTipScreenViewModelBase : MenuCommonScreenViewModel
    {
        /// <summary>
        /// This is the only string wrapper here. It is created in Bind but left out of Read and
        /// Write, so its value is not carried through serialization.
        /// </summary>
        private P<string> _IsBuyDiamondProperty;

        private P<BuyTipState> _StateProperty;

        private P<int> _NeedDiamondCountProperty;

        private P<int> _NeedBuyDiamondCountProperty;

        private Signal<BuyGoldCmdCommand> _BuyGoldCmd;

        private Signal<BuyDiamondCmdCommand> _BuyDiamondCmd;

        private Signal<GetTicketCmdCommand> _GetTicketCmd;

        public BuyTipScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> IsBuyDiamondProperty
        {
            get { return _IsBuyDiamondProperty; }
            set { _IsBuyDiamondProperty = value; }
        }

        public virtual P<BuyTipState> StateProperty
        {
            get { return _StateProperty; }
            set { _StateProperty = value; }
        }

        public virtual P<int> NeedDiamondCountProperty
        {
            get { return _NeedDiamondCountProperty; }
            set { _NeedDiamondCountProperty = value; }
        }

        public virtual P<int> NeedBuyDiamondCountProperty
        {
            get { return _NeedBuyDiamondCountProperty; }
            set { _NeedBuyDiamondCountProperty = value; }
        }

        /// <summary>
        /// Goes through the virtual IsBuyDiamondProperty getter rather than the field, so a
        /// subclass overriding that property changes where this value lives.
        /// </summary>
        public virtual string IsBuyDiamond
        {
            get { return IsBuyDiamondProperty.Value; }
            set { IsBuyDiamondProperty.Value = value; }
        }

        public virtual BuyTipState State
        {
            get { return StateProperty.Value; }
            set { StateProperty.Value = value; }
        }

        public virtual int NeedDiamondCount
        {
            get { return NeedDiamondCountProperty.Value; }
            set { NeedDiamondCountProperty.Value = value; }
        }

        public virtual int NeedBuyDiamondCount
        {
            get { return NeedBuyDiamondCountProperty.Value; }
            set { NeedBuyDiamondCountProperty.Value = value; }
        }

        public virtual Signal<BuyGoldCmdCommand> BuyGoldCmd
        {
            get { return _BuyGoldCmd; }
            set { _BuyGoldCmd = value; }
        }

        public virtual Signal<BuyDiamondCmdCommand> BuyDiamondCmd
        {
            get { return _BuyDiamondCmd; }
            set { _BuyDiamondCmd = value; }
        }

        public virtual Signal<GetTicketCmdCommand> GetTicketCmd
        {
            get { return _GetTicketCmd; }
            set { _GetTicketCmd = value; }
        }

        /// <summary>
        /// Calls base.Bind first, then assigns a new instance to every signal and P field. The name
        /// strings match the plain accessor names. Calling Bind again swaps in fresh instances, and
        /// anything still holding the old ones keeps them.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            BuyGoldCmd = new Signal<BuyGoldCmdCommand>(this);
            BuyDiamondCmd = new Signal<BuyDiamondCmdCommand>(this);
            GetTicketCmd = new Signal<GetTicketCmdCommand>(this);
            _IsBuyDiamondProperty = new P<string>(this, "IsBuyDiamond");
            _StateProperty = new P<BuyTipState>(this, "State");
            _NeedDiamondCountProperty = new P<int>(this, "NeedDiamondCount");
            _NeedBuyDiamondCountProperty = new P<int>(this, "NeedBuyDiamondCount");
        }

        /// <summary>
        /// Each Execute method here has the same shape: a new, data-free command object is passed
        /// to the signal's OnNext, so repeated calls send separate instances.
        /// </summary>
        public virtual void ExecuteBuyGoldCmd()
        {
            BuyGoldCmd.OnNext(new BuyGoldCmdCommand());
        }

        public virtual void ExecuteBuyDiamondCmd()
        {
            BuyDiamondCmd.OnNext(new BuyDiamondCmdCommand());
        }

        public virtual void ExecuteGetTicketCmd()
        {
            GetTicketCmd.OnNext(new GetTicketCmdCommand());
        }

        /// <summary>
        /// Reads State as an int and casts it to BuyTipState. The cast does not throw, so a stored
        /// number with no matching member still becomes a BuyTipState value. The keys must stay
        /// identical to those in Write.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            State = (BuyTipState)stream.DeserializeInt("State");
            NeedDiamondCount = stream.DeserializeInt("NeedDiamondCount");
            NeedBuyDiamondCount = stream.DeserializeInt("NeedBuyDiamondCount");
        }

        /// <summary>
        /// Mirrors Read key for key and in the same order after base.Write, with State written out
        /// as (int)State.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("State", (int)State);
            stream.SerializeInt("NeedDiamondCount", NeedDiamondCount);
            stream.SerializeInt("NeedBuyDiamondCount", NeedBuyDiamondCount);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) marks these commands as taking no argument, matching the
            // parameterless Execute methods.
            list.Add(new ViewModelCommandInfo("BuyGoldCmd", BuyGoldCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("BuyDiamondCmd", BuyDiamondCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetTicketCmd", GetTicketCmd) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsBuyDiamondProperty, false, false, false, false));
            // State is the only entry with the third flag set, and also the one property cast to
            // and from int as BuyTipState.
            list.Add(new ViewModelPropertyInfo(_StateProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_NeedDiamondCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NeedBuyDiamondCountProperty, false, false, false, false));
        }
    }
	
    public partial class BuyTipScreenViewModel : BuyTipScreenViewModelBase
    {

        /// <summary>
        /// Plain public field with no P wrapper: it is not created in Bind, not listed in
        /// FillProperties and not written by Write.
        /// </summary>
        public System.Type FromScreenType;

        public BuyTipScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}

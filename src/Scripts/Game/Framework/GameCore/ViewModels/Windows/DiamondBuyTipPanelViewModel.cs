/*
 * Holds the values and single command of a diamond purchase prompt panel built on
 * MenuCommonScreenViewModel. Bind creates the DiamondBuyCmd signal and the Describe and
 * NeedDiamondCount P fields, which the value accessors, FillCommands and FillProperties all rely
 * on, so Bind has to run first. Only NeedDiamondCount is serialized. The subclass adds a BuyAction
 * delegate and a FromScreenType field for its callers.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public partial class DiamondBuyTipPanelViewModelBase : MenuCommonScreenViewModel
    {
        private P<string> _DescribeProperty;

        private P<int> _NeedDiamondCountProperty;

        private Signal<DiamondBuyCmdCommand> _DiamondBuyCmd;

        public DiamondBuyTipPanelViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> DescribeProperty
        {
            get { return _DescribeProperty; }
            set { _DescribeProperty = value; }
        }

        public virtual P<int> NeedDiamondCountProperty
        {
            get { return _NeedDiamondCountProperty; }
            set { _NeedDiamondCountProperty = value; }
        }

        /// <summary>
        /// Like the other accessors, this reaches the value through the virtual DescribeProperty
        /// getter rather than the field directly.
        /// </summary>
        public virtual string Describe
        {
            get { return DescribeProperty.Value; }
            set { DescribeProperty.Value = value; }
        }

        public virtual int NeedDiamondCount
        {
            get { return NeedDiamondCountProperty.Value; }
            set { NeedDiamondCountProperty.Value = value; }
        }

        public virtual Signal<DiamondBuyCmdCommand> DiamondBuyCmd
        {
            get { return _DiamondBuyCmd; }
            set { _DiamondBuyCmd = value; }
        }

        public override void Bind()
        {
            base.Bind();
            DiamondBuyCmd = new Signal<DiamondBuyCmdCommand>(this);
            _DescribeProperty = new P<string>(this, "Describe");
            _NeedDiamondCountProperty = new P<int>(this, "NeedDiamondCount");
        }

        /// <summary>
        /// Sends a new, empty DiamondBuyCmdCommand through the signal on each call. BuyAction is
        /// not invoked here.
        /// </summary>
        public virtual void ExecuteDiamondBuyCmd()
        {
            DiamondBuyCmd.OnNext(new DiamondBuyCmdCommand());
        }

        /// <summary>
        /// Describe is not read back, so after a Read it keeps whatever it held. Only
        /// NeedDiamondCount is restored, under the same key Write uses.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            NeedDiamondCount = stream.DeserializeInt("NeedDiamondCount");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("NeedDiamondCount", NeedDiamondCount);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("DiamondBuyCmd", DiamondBuyCmd) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_DescribeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NeedDiamondCountProperty, false, false, false, false));
        }
    }

    public partial class DiamondBuyTipPanelViewModel : DiamondBuyTipPanelViewModelBase
    {
        /// <summary>
        /// Plain delegate, not registered with the framework and not serialized. It stays null
        /// until a caller assigns it.
        /// </summary>
        public Action BuyAction;
        public Type FromScreenType;
        public DiamondBuyTipPanelViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}

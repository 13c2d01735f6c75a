/*
 * A shop sub-screen view model that adds no state or commands of its own. Each override in the
 * base class only calls through to ShopSubScreenViewModel, and the concrete class only forwards
 * the aggregator up the constructor chain.
 */
using System.Collections.Generic;
using PogoTools;
using UnityEngine;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public partial class GiftBoxScreenViewModelBase : ShopSubScreenViewModel
    {
        public GiftBoxScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
	
    public partial class GiftBoxScreenViewModel : GiftBoxScreenViewModelBase
    {
        /// <summary>
        /// Passes the aggregator straight to the base constructor and initializes nothing else.
        /// </summary>
        public GiftBoxScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}

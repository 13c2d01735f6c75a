/*
 * Declares the shop sub-screen view model: on top of CenterCommonScreenViewModel it holds a
 * collection of ShopGoodsItemRootViewModel entries and one init signal, both created in Bind. The
 * collection passes through Read and Write only when the stream has DeepSerialize set.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Serialization;
namespace RenleDor.AEX
{
	public class ShopSubScreenViewModelBase : CenterCommonScreenViewModel
	{
		
		private ModelCollection<ShopGoodsItemRootViewModel> _GoodsCollections;
		
		private Signal<InitShopSubScreenCmdCommand> _InitShopSubScreenCmd;
		
		public ShopSubScreenViewModelBase(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
		
		public virtual ModelCollection<ShopGoodsItemRootViewModel> GoodsCollections
		{
			get
			{
				return this._GoodsCollections;
			}
			set
			{
				this._GoodsCollections = value;
			}
		}
		
		public virtual Signal<InitShopSubScreenCmdCommand> InitShopSubScreenCmd
		{
			get
			{
				return this._InitShopSubScreenCmd;
			}
			set
			{
				this._InitShopSubScreenCmd = value;
			}
		}
		
		public override void Bind()
		{
			base.Bind();
			this.InitShopSubScreenCmd = new Signal<InitShopSubScreenCmdCommand>(this);
			// Named GoodsCollections, the same key Read and Write use.
			this._GoodsCollections = new ModelCollection<ShopGoodsItemRootViewModel>(this, "GoodsCollections");
		}
		
		public virtual void ExecuteInitShopSubScreenCmd()
		{
			this.InitShopSubScreenCmd.OnNext(new InitShopSubScreenCmdCommand());
		}
		
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			// Without DeepSerialize nothing is read and the collection keeps its current entries.
			if (stream.DeepSerialize)
			{
				// Clearing first makes the read replace the current entries rather than append to
				// them.
				this.GoodsCollections.Clear();
				this.GoodsCollections.AddRange(stream.DeserializeObjectArray<ShopGoodsItemRootViewModel>("GoodsCollections"));
			}
		}
		
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<ShopGoodsItemRootViewModel>("GoodsCollections", this.GoodsCollections);
			}
		}
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("InitShopSubScreenCmd", this.InitShopSubScreenCmd) { ParameterType = typeof(void)});
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			// The collection passes true for the first two flags, where the scalar wrappers
			// elsewhere pass false.
			list.Add(new ViewModelPropertyInfo(_GoodsCollections, true, true, false, false));
		}
	}
}

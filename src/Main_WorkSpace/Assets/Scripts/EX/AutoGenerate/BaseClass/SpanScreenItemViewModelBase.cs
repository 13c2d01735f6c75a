/*
 * Declares a view model for one span-screen item with an image name and two Vector3 positions,
 * each in a P<T> wrapper created in Bind. The plain properties read and write through those
 * wrappers, so they need Bind first. Read and Write carry only FromPos and ToPos, so ImageName
 * keeps whatever value it had when a stream is read.
 */
using System;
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
	public class SpanScreenItemViewModelBase : ViewModel
	{
		
		/// <summary>
		/// Wrapper fields stay null until Bind; the virtual accessors below can replace them.
		/// </summary>
		private P<System.String> _ImageNameProperty;
		
		private P<UnityEngine.Vector3> _FromPosProperty;
		
		private P<UnityEngine.Vector3> _ToPosProperty;
		
		public SpanScreenItemViewModelBase(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
		
		public virtual P<System.String> ImageNameProperty
		{
			get
			{
				return this._ImageNameProperty;
			}
			set
			{
				this._ImageNameProperty = value;
			}
		}
		
		public virtual P<UnityEngine.Vector3> FromPosProperty
		{
			get
			{
				return this._FromPosProperty;
			}
			set
			{
				this._FromPosProperty = value;
			}
		}
		
		public virtual P<UnityEngine.Vector3> ToPosProperty
		{
			get
			{
				return this._ToPosProperty;
			}
			set
			{
				this._ToPosProperty = value;
			}
		}
		
		public virtual System.String ImageName
		{
			get
			{
				return this.ImageNameProperty.Value;
			}
			set
			{
				this.ImageNameProperty.Value = value;
			}
		}
		
		public virtual UnityEngine.Vector3 FromPos
		{
			get
			{
				return this.FromPosProperty.Value;
			}
			set
			{
				this.FromPosProperty.Value = value;
			}
		}
		
		public virtual UnityEngine.Vector3 ToPos
		{
			get
			{
				return this.ToPosProperty.Value;
			}
			set
			{
				this.ToPosProperty.Value = value;
			}
		}
		
		public override void Bind()
		{
			base.Bind();
			this._ImageNameProperty = new P<System.String>(this, "ImageName");
			this._FromPosProperty = new P<UnityEngine.Vector3>(this, "FromPos");
			this._ToPosProperty = new P<UnityEngine.Vector3>(this, "ToPos");
		}
		
		/// <summary>
		/// Base state first, then the two positions, under the same keys Write uses.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			this.FromPos = stream.DeserializeVector3("FromPos");
			this.ToPos = stream.DeserializeVector3("ToPos");
		}
		
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeVector3("FromPos", this.FromPos);
			stream.SerializeVector3("ToPos", this.ToPos);
		}
		
		/// <summary>
		/// Adds no commands, so the list holds only the base's entries.
		/// </summary>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			// All three wrappers are registered, ImageName included, although only two of them are
			// serialized.
			list.Add(new ViewModelPropertyInfo(_ImageNameProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_FromPosProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_ToPosProperty, false, false, false, false));
		}
	}
}

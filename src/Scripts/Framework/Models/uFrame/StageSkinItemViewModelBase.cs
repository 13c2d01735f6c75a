/*
 * Holds one stage skin entry: a skin identifier string, an ownership flag and two command signals
 * that carry no data. Bind must run before any accessor is used, because it creates the signals
 * and P fields that the accessors dereference. Only IsOwn passes through Read and Write, under the
 * key "IsOwn", while SkinID is not part of the stream.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;

namespace RenleDor.AEX
{
    public class StageSkinItemViewModelBase : ViewModel
    {
        /// <summary>
        /// Creates a new StageSkinItemViewModelBase instance.  Use this for all construction in order to properly initialize the instance.
        /// </summary>
        public StageSkinItemViewModelBase(IEventAggregator aggregator) : base (aggregator)
        {
        }

        private P<string> _SkinIDProperty;
        
        private P<bool> _IsOwnProperty;

        private Signal<UpdateStageSkinItemCommand> _UpdateStageSkinItem;

        private Signal<ShowGetStageSkinEffectCommand> _ShowGetStageSkinEffect;
        
        public virtual P<string> SkinIDProperty
        {
            get { return _SkinIDProperty; }
            set { _SkinIDProperty = value; }
        }
        
        public virtual P<bool> IsOwnProperty
        {
            get { return _IsOwnProperty; }
            set { _IsOwnProperty = value; }
        }
        
        /// <summary>
        ///  Backing property for SkinID (use this if you have dependencies)
        /// </summary> 
        public virtual string SkinID
        {
            // Dereferences the P field without a null check, so it throws if read or set before
            // Bind has run.
            get { return this.SkinIDProperty.Value; }
            set { this.SkinIDProperty.Value = value; }
        }

        /// <summary>
        ///  Backing property for IsOwn (use this if you have dependencies)
        /// </summary> 
        public virtual bool IsOwn
        {
            get { return this.IsOwnProperty.Value; }
            set { this.IsOwnProperty.Value = value; }
        }

		public virtual Signal<UpdateStageSkinItemCommand> UpdateStageSkinItem
		{
			get { return _UpdateStageSkinItem; }
			set { _UpdateStageSkinItem = value; }
		}

		public virtual Signal<ShowGetStageSkinEffectCommand> ShowGetStageSkinEffect
		{
			get { return _ShowGetStageSkinEffect; }
			set { _ShowGetStageSkinEffect = value; }
		}
        /// <summary>
        /// Creates both signals with this view model as owner and both properties under their
        /// names; no initial values are assigned here.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            UpdateStageSkinItem = new Signal<UpdateStageSkinItemCommand>(this);
            ShowGetStageSkinEffect = new Signal<ShowGetStageSkinEffectCommand>(this);
            _SkinIDProperty = new P<string>(this, "SkinID");
            _IsOwnProperty = new P<bool>(this, "IsOwn");
        }
        
		/// <summary>
		/// Sends an empty command; this class adds no subscriber itself, so any effect comes from
		/// code that subscribes to UpdateStageSkinItem.
		/// </summary>
		public virtual void ExecuteUpdateStageSkinItem()
		{
			this.UpdateStageSkinItem.OnNext(new UpdateStageSkinItemCommand
			{
			});
		}
					
		public virtual void ExecuteShowGetStageSkinEffect()
		{
			this.ShowGetStageSkinEffect.OnNext(new ShowGetStageSkinEffectCommand
			{
			});
		}
        
        /// <summary>
        /// Mirrors Write by restoring only IsOwn under the same key, which leaves SkinID unchanged.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.IsOwn = stream.DeserializeBool("IsOwn");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsOwn", this.IsOwn);
        }
        
        /// <summary>
        /// Both commands are registered with a void parameter type, matching the Execute methods,
        /// which send them with no fields set.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("UpdateStageSkinItem", this.UpdateStageSkinItem)
            {
                ParameterType = typeof(void),
            });
            list.Add(new ViewModelCommandInfo("ShowGetStageSkinEffect", this.ShowGetStageSkinEffect)
            {
                ParameterType = typeof(void),
            });
        }
        /// <summary>
        /// Both properties are listed with every flag false, unlike the computed CoolDownComplete
        /// entry in the hot area model.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list )
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._SkinIDProperty, false, false, false , false));
            list.Add(new ViewModelPropertyInfo(this._IsOwnProperty, false, false, false , false));
        }

    }
}

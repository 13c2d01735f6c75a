/*
 * Defines the state and commands of a shop goods item in three layers.
 * ShopGoodsItemRootViewModelBase holds purchase, promotion and display values as P fields, plus
 * three command signals. ShopGoodsItemRootViewModel adds an injected DataService and plain
 * purchase fields, and ShopGGoodsItemViewModelBase adds three more values for
 * ShopGGoodsItemViewModel. Each layer's Bind calls its base first and then creates its own P
 * fields and signals, so the P-backed accessors, Read and Write only work after Bind has run. The
 * Execute methods push command objects into the signals, and Read and Write move the numeric and
 * flag values through an ISerializerStream by matching keys, base layer first.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;
using System.Collections.Generic;
using UniRx;

namespace RenleDor.AEX
{

    /// <summary>
    /// Sits between ShopGoodsItemRootViewModelBase and ShopGGoodsItemViewModelBase, so the injected
    /// DataService and the plain fields below are inherited by the G-goods item as well.
    /// </summary>
    public class ShopGoodsItemRootViewModel : ShopGoodsItemRootViewModelBase
    {
        /// <summary>
        /// Set through the uFrame Inject attribute, not by the constructor.
        /// </summary>
        [uFrame.IOC.Inject]
        public DataService DataService;
       
        /// <summary>
        /// These are plain fields, not P properties. They are not listed in FillProperties and not
        /// touched by Read or Write, so a serialize and deserialize round trip leaves them at
        /// whatever the receiving object already held. ProductId and ProductDescribe are the values
        /// the skin controller's CN payment sends.
        /// </summary>
        public System.DateTime Expire_datetime;
        public string GoodsTimerId;
        public string ProductId;
        public string ProductDescribe;
        /// <summary>
        /// Unlike the base class's P fields, this UniRx ReactiveProperty is created at field
        /// initialization, so ExpendNormalCount can be used before Bind runs; it starts at 0.
        /// </summary>
        public UniRx.ReactiveProperty<float> ExpendNormalCountProperty = new UniRx.ReactiveProperty<float>();
        public ShopGoodsItemRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Passes straight through to ExpendNormalCountProperty.Value, so assigning a different
        /// value notifies that property's subscribers.
        /// </summary>
        public float ExpendNormalCount
        {
            get
            {
                return ExpendNormalCountProperty.Value;
            }
            set
            {
                ExpendNormalCountProperty.Value = value;

            }
        }
        /// <summary>
        /// Plain auto-property with no P or ReactiveProperty behind it, so changes cannot be
        /// subscribed to and it is not serialized.
        /// </summary>
        public float CNPrice { get; set; }
    }
    
    /// <summary>
    /// All of its state and commands come from ShopGGoodsItemViewModelBase and, through it, from
    /// ShopGoodsItemRootViewModel.
    /// </summary>
    public class ShopGGoodsItemViewModel : ShopGGoodsItemViewModelBase
    {
        
        public ShopGGoodsItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }

    /// <summary>
    /// The P fields and signals here are null until Bind assigns them, so the typed accessors such
    /// as IsHot or GoodsId throw NullReferenceException if they are touched before Bind.
    /// </summary>
    public class ShopGoodsItemRootViewModelBase : uFrame.MVVM.ViewModel
    {
        
    
        /// <summary>
        /// Each backing field stays null until Bind creates it. A later Bind call replaces it with
        /// a new instance, so anything attached to the old instance no longer sees the values that
        /// the accessors write.
        /// </summary>
        private P<ShopGType> _ExpendGTypeProperty;
    
        private P<bool> _IsHotProperty;
    
        private P<int> _LimitedTimeProperty;
    
        private P<bool> _IsFreeForADProperty;
    
        private P<float> _ExpendGCountProperty;
    
        private P<int> _GoodsIdProperty;
    
        private P<int> _PromotionTypeProperty;
    
        private P<string> _ExpendMoneyTextShowProperty;
    
        private P<string> _OldExpendMoneyTextShowProperty;
    
        private P<int> _GoodsShowIndexProperty;
    
        /// <summary>
        /// Command signals, also created in Bind; the Execute methods below push commands into
        /// them.
        /// </summary>
        private uFrame.MVVM.Signal<InitShopGoodsCmdCommand> _InitShopGoodsCmd;
    
        private uFrame.MVVM.Signal<BuyShopGoodsCmdCommand> _BuyShopGoodsCmd;
    
        private uFrame.MVVM.Signal<BuyCallBackCmdCommand> _BuyCallBackCmd;

        public ShopGoodsItemRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    
        /// <summary>
        /// The P-typed setters swap the whole instance without copying its value, so after a
        /// replacement the typed accessor reads from the new instance and the old value is left
        /// behind.
        /// </summary>
        public virtual P<ShopGType> ExpendGTypeProperty
        {
            get
            {
                return this._ExpendGTypeProperty;
            }
            set
            {
                this._ExpendGTypeProperty = value;
            }
        }
    
        public virtual P<bool> IsHotProperty
        {
            get
            {
                return this._IsHotProperty;
            }
            set
            {
                this._IsHotProperty = value;
            }
        }
    
        public virtual P<int> LimitedTimeProperty
        {
            get
            {
                return this._LimitedTimeProperty;
            }
            set
            {
                this._LimitedTimeProperty = value;
            }
        }
    
        public virtual P<bool> IsFreeForADProperty
        {
            get
            {
                return this._IsFreeForADProperty;
            }
            set
            {
                this._IsFreeForADProperty = value;
            }
        }
    
        public virtual P<float> ExpendGCountProperty
        {
            get
            {
                return this._ExpendGCountProperty;
            }
            set
            {
                this._ExpendGCountProperty = value;
            }
        }
    
        public virtual P<int> GoodsIdProperty
        {
            get
            {
                return this._GoodsIdProperty;
            }
            set
            {
                this._GoodsIdProperty = value;
            }
        }
    
        public virtual P<int> PromotionTypeProperty
        {
            get
            {
                return this._PromotionTypeProperty;
            }
            set
            {
                this._PromotionTypeProperty = value;
            }
        }
    
        public virtual P<string> ExpendMoneyTextShowProperty
        {
            get
            {
                return this._ExpendMoneyTextShowProperty;
            }
            set
            {
                this._ExpendMoneyTextShowProperty = value;
            }
        }
    
        public virtual P<string> OldExpendMoneyTextShowProperty
        {
            get
            {
                return this._OldExpendMoneyTextShowProperty;
            }
            set
            {
                this._OldExpendMoneyTextShowProperty = value;
            }
        }
    
        public virtual P<int> GoodsShowIndexProperty
        {
            get
            {
                return this._GoodsShowIndexProperty;
            }
            set
            {
                this._GoodsShowIndexProperty = value;
            }
        }
    
        /// <summary>
        /// The typed accessors read and write .Value on whatever P instance the field currently
        /// holds, which is why Bind must have run first.
        /// </summary>
        public virtual ShopGType ExpendGType
        {
            get
            {
                return this.ExpendGTypeProperty.Value;
            }
            set
            {
                this.ExpendGTypeProperty.Value = value;
            }
        }
    
        public virtual bool IsHot
        {
            get
            {
                return this.IsHotProperty.Value;
            }
            set
            {
                this.IsHotProperty.Value = value;
            }
        }
    
        public virtual int LimitedTime
        {
            get
            {
                return this.LimitedTimeProperty.Value;
            }
            set
            {
                this.LimitedTimeProperty.Value = value;
            }
        }
    
        public virtual bool IsFreeForAD
        {
            get
            {
                return this.IsFreeForADProperty.Value;
            }
            set
            {
                this.IsFreeForADProperty.Value = value;
            }
        }
    
        public virtual float ExpendGCount
        {
            get
            {
                return this.ExpendGCountProperty.Value;
            }
            set
            {
                this.ExpendGCountProperty.Value = value;
            }
        }
    
        public virtual int GoodsId
        {
            get
            {
                return this.GoodsIdProperty.Value;
            }
            set
            {
                this.GoodsIdProperty.Value = value;
            }
        }
    
        public virtual int PromotionType
        {
            get
            {
                return this.PromotionTypeProperty.Value;
            }
            set
            {
                this.PromotionTypeProperty.Value = value;
            }
        }
    
        public virtual string ExpendMoneyTextShow
        {
            get
            {
                return this.ExpendMoneyTextShowProperty.Value;
            }
            set
            {
                this.ExpendMoneyTextShowProperty.Value = value;
            }
        }
    
        public virtual string OldExpendMoneyTextShow
        {
            get
            {
                return this.OldExpendMoneyTextShowProperty.Value;
            }
            set
            {
                this.OldExpendMoneyTextShowProperty.Value = value;
            }
        }
    
        public virtual int GoodsShowIndex
        {
            get
            {
                return this.GoodsShowIndexProperty.Value;
            }
            set
            {
                this.GoodsShowIndexProperty.Value = value;
            }
        }
    
        /// <summary>
        /// Signal setters replace the signal object, and FillCommands records whichever object is
        /// current when it runs.
        /// </summary>
        public virtual Signal<InitShopGoodsCmdCommand> InitShopGoodsCmd
        {
            get
            {
                return this._InitShopGoodsCmd;
            }
            set
            {
                this._InitShopGoodsCmd = value;
            }
        }
    
        public virtual Signal<BuyShopGoodsCmdCommand> BuyShopGoodsCmd
        {
            get
            {
                return this._BuyShopGoodsCmd;
            }
            set
            {
                this._BuyShopGoodsCmd = value;
            }
        }
    
        public virtual Signal<BuyCallBackCmdCommand> BuyCallBackCmd
        {
            get
            {
                return this._BuyCallBackCmd;
            }
            set
            {
                this._BuyCallBackCmd = value;
            }
        }

        /// <summary>
        /// Calls base.Bind first and then creates the three signals and ten properties. Each
        /// property's name string matches the key that Read and Write use for the same value.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.InitShopGoodsCmd = new Signal<InitShopGoodsCmdCommand>(this);
            this.BuyShopGoodsCmd = new Signal<BuyShopGoodsCmdCommand>(this);
            this.BuyCallBackCmd = new Signal<BuyCallBackCmdCommand>(this);
            this._ExpendGTypeProperty = new P<ShopGType>(this, "ExpendGType");
            this._IsHotProperty = new P<bool>(this, "IsHot");
            this._LimitedTimeProperty = new P<int>(this, "LimitedTime");
            this._IsFreeForADProperty = new P<bool>(this, "IsFreeForAD");
            this._ExpendGCountProperty = new P<float>(this, "ExpendGCount");
            this._GoodsIdProperty = new P<int>(this, "GoodsId");
            this._PromotionTypeProperty = new P<int>(this, "PromotionType");
            this._ExpendMoneyTextShowProperty = new P<string>(this, "ExpendMoneyTextShow");
            this._OldExpendMoneyTextShowProperty = new P<string>(this, "OldExpendMoneyTextShow");
            this._GoodsShowIndexProperty = new P<int>(this, "GoodsShowIndex");
        }
    
        /// <summary>
        /// Raises InitShopGoodsCmd with a new, empty command; the skin controller's player-change
        /// handler calls this to rerun item initialization.
        /// </summary>
        public virtual void ExecuteInitShopGoodsCmd()
        {
            this.InitShopGoodsCmd.OnNext(new InitShopGoodsCmdCommand());
        }
    
        /// <summary>
        /// Wraps the bool in BuyCallBackCmdCommand.Argument, matching the bool ParameterType
        /// declared in FillCommands; the skin controller calls it with true after a purchase.
        /// </summary>
        public virtual void ExecuteBuyCallBackCmd(bool argument)
        {
            var cmd = new BuyCallBackCmdCommand();
                    cmd.Argument = argument;
            this.BuyCallBackCmd.OnNext(cmd);
        }

        /// <summary>
        /// Forwards the caller's command object unchanged instead of building a new one, so any
        /// fields the caller set reach the subscribers.
        /// </summary>
        public virtual void Execute(BuyShopGoodsCmdCommand argument)
        {
            this.BuyShopGoodsCmd.OnNext(argument);
        }
    
        /// <summary>
        /// Reads keys in the same order that Write writes them, after base.Read, and goes through
        /// the typed setters, so Bind must already have run. ExpendGType comes back from an int, so
        /// a saved value depends on the numeric values of the ShopGType members; renumbering the
        /// enum changes what a stored item loads as. ExpendMoneyTextShow and OldExpendMoneyTextShow
        /// are not read and keep their current values.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.ExpendGType = (ShopGType)stream.DeserializeInt("ExpendGType");
            this.IsHot = stream.DeserializeBool("IsHot");
            this.LimitedTime = stream.DeserializeInt("LimitedTime");
            this.IsFreeForAD = stream.DeserializeBool("IsFreeForAD");
            this.ExpendGCount = stream.DeserializeFloat("ExpendGCount");
            this.GoodsId = stream.DeserializeInt("GoodsId");
            this.PromotionType = stream.DeserializeInt("PromotionType");
            this.GoodsShowIndex = stream.DeserializeInt("GoodsShowIndex");
        }
    
        /// <summary>
        /// Writes eight of the ten properties and leaves out the two text properties. After a
        /// reload, that text comes only from code that recomputes it, such as the skin controller's
        /// price setup.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("ExpendGType", (int)this.ExpendGType);
            stream.SerializeBool("IsHot", this.IsHot);
            stream.SerializeInt("LimitedTime", this.LimitedTime);
            stream.SerializeBool("IsFreeForAD", this.IsFreeForAD);
            stream.SerializeFloat("ExpendGCount", this.ExpendGCount);
            stream.SerializeInt("GoodsId", this.GoodsId);
            stream.SerializeInt("PromotionType", this.PromotionType);
            stream.SerializeInt("GoodsShowIndex", this.GoodsShowIndex);
        }
    
        /// <summary>
        /// Advertises the three signals by name with their parameter types: none for
        /// InitShopGoodsCmd, the command object for BuyShopGoodsCmd and a bool for BuyCallBackCmd.
        /// It reads the signal fields, so if it runs before Bind it records nulls.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("InitShopGoodsCmd", this.InitShopGoodsCmd){ ParameterType = typeof(void)} );
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BuyShopGoodsCmd", this.BuyShopGoodsCmd){ ParameterType = typeof(BuyShopGoodsCmdCommand)} );
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BuyCallBackCmd", this.BuyCallBackCmd){ ParameterType = typeof(bool)} );
        }
    
        /// <summary>
        /// Lists all ten P fields after the base entries; ExpendGType is the only one here that
        /// passes true as the fourth flag, and GetGType does the same in the derived class.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._ExpendGTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._IsHotProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LimitedTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsFreeForADProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ExpendGCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GoodsIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PromotionTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ExpendMoneyTextShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._OldExpendMoneyTextShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GoodsShowIndexProperty, false, false, false, false));
        }
    }

    /// <summary>
    /// Adds GetGType, ExtraGetCount and NormalGetCount on top of the root view model with the same
    /// rules: null until Bind, typed accessors over .Value, and serialized after the root's keys.
    /// </summary>
    public class ShopGGoodsItemViewModelBase : ShopGoodsItemRootViewModel
    {
        
    
        /// <summary>
        /// Backing fields for the three added values; like the root's fields, they stay null until
        /// Bind.
        /// </summary>
        private P<ShopGType> _GetGTypeProperty;
    
        private P<int> _ExtraGetCountProperty;
    
        private P<int> _NormalGetCountProperty;

        public ShopGGoodsItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    
        public virtual P<ShopGType> GetGTypeProperty
        {
            get
            {
                return this._GetGTypeProperty;
            }
            set
            {
                this._GetGTypeProperty = value;
            }
        }
    
        public virtual P<int> ExtraGetCountProperty
        {
            get
            {
                return this._ExtraGetCountProperty;
            }
            set
            {
                this._ExtraGetCountProperty = value;
            }
        }
    
        public virtual P<int> NormalGetCountProperty
        {
            get
            {
                return this._NormalGetCountProperty;
            }
            set
            {
                this._NormalGetCountProperty = value;
            }
        }
    
        public virtual ShopGType GetGType
        {
            get
            {
                return this.GetGTypeProperty.Value;
            }
            set
            {
                this.GetGTypeProperty.Value = value;
            }
        }
    
        public virtual int ExtraGetCount
        {
            get
            {
                return this.ExtraGetCountProperty.Value;
            }
            set
            {
                this.ExtraGetCountProperty.Value = value;
            }
        }
    
        public virtual int NormalGetCount
        {
            get
            {
                return this.NormalGetCountProperty.Value;
            }
            set
            {
                this.NormalGetCountProperty.Value = value;
            }
        }

        /// <summary>
        /// base.Bind must come first so the root's signals and properties exist before these three
        /// are created.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._GetGTypeProperty = new P<ShopGType>(this, "GetGType");
            this._ExtraGetCountProperty = new P<int>(this, "ExtraGetCount");
            this._NormalGetCountProperty = new P<int>(this, "NormalGetCount");
        }
    
        /// <summary>
        /// Reads the root's keys first through base.Read and then its own three, mirroring the
        /// order in Write so the stream lines up.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.GetGType = (ShopGType)stream.DeserializeInt("GetGType");
            this.ExtraGetCount = stream.DeserializeInt("ExtraGetCount");
            this.NormalGetCount = stream.DeserializeInt("NormalGetCount");
        }
    
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("GetGType", (int)this.GetGType);
            stream.SerializeInt("ExtraGetCount", this.ExtraGetCount);
            stream.SerializeInt("NormalGetCount", this.NormalGetCount);
        }
    
        /// <summary>
        /// Adds no commands of its own, so the list holds only the three root commands.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
    
        /// <summary>
        /// Appends the three added properties after all root entries, and passes the same flag
        /// pattern for GetGType as the root uses for ExpendGType.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._GetGTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._ExtraGetCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NormalGetCountProperty, false, false, false, false));
        }
    }
}

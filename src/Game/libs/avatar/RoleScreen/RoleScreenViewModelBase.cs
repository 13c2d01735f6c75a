/*
 * Defines a role-screen view model base on top of CenterCommonScreenViewModel that holds 28
 * single-value wrappers, three collections and eight command signals. Bind creates all of these
 * objects, so it must run before any value accessor, Execute method, Read or Write touches them.
 * Each Execute method builds a new command object and pushes it into its signal with OnNext; this
 * class adds no handling of its own. Read and Write exchange most values with an ISerializerStream
 * under matching keys in the same order. The nested view models and two of the collections are
 * exchanged only when the stream's DeepSerialize flag is true. FillCommands and FillProperties
 * list the signals and wrappers for the base class.
 */
namespace RenleDor.AEX
{
    
    
    /// <summary>
    /// Every property and Execute method is virtual, and Bind, Read, Write and both Fill methods
    /// override the base, so a derived class can replace any single accessor or command step
    /// without touching the rest.
    /// </summary>
    public class RoleScreenViewModelBase : CenterCommonScreenViewModel
    {
        /// <summary>
        /// Each wrapper field stays null from construction until Bind assigns it. The plain-typed
        /// accessors further down dereference these wrappers, so reading or setting IsCompounding
        /// before Bind throws a NullReferenceException.
        /// </summary>
        private uFrame.MVVM.P<bool> _IsCompoundingProperty;
        
        /// <summary>
        /// The A, B and C wrappers hold nested view models. They are the only single-value wrappers
        /// that Read and Write skip entirely when DeepSerialize is false, and the only ones
        /// FillProperties marks with its first flag set.
        /// </summary>
        private uFrame.MVVM.P<CompoundAItemViewModel> _AViewModelProperty;
        
        private uFrame.MVVM.P<CompoundBItemViewModel> _BViewModelProperty;
        
        private uFrame.MVVM.P<CompoundCItemViewModel> _CViewModelProperty;
        
        /// <summary>
        /// The three type values are plain ints with no range check anywhere in this class;
        /// whatever int is assigned is stored and later written with SerializeInt under its own
        /// name.
        /// </summary>
        private uFrame.MVVM.P<int> _GATypeProperty;
        
        private uFrame.MVVM.P<int> _GBTypeProperty;
        
        private uFrame.MVVM.P<int> _GCTypeProperty;
        
        /// <summary>
        /// This is the only enum-typed wrapper. Write stores it as an int and Read casts it back,
        /// and FillProperties sets the third flag only for this entry.
        /// </summary>
        private uFrame.MVVM.P<MainObjectSkillType> _SelectSkillProperty;
        
        /// <summary>
        /// Bind creates this wrapper and FillProperties lists it, but neither Read nor Write
        /// touches it. A round trip through a stream therefore leaves the target's current PlayerID
        /// as it was.
        /// </summary>
        private uFrame.MVVM.P<string> _PlayerIDProperty;
        
        private uFrame.MVVM.P<int> _PlayerLevelProperty;
        
        /// <summary>
        /// The three count values are ints that are serialized as given; nothing here keeps them
        /// non-negative or ties them to the type fields above.
        /// </summary>
        private uFrame.MVVM.P<int> _GACountProperty;
        
        private uFrame.MVVM.P<int> _GBCountProperty;
        
        private uFrame.MVVM.P<int> _GCCountProperty;
        
        private uFrame.MVVM.P<int> _SelectSkinProperty;
        
        /// <summary>
        /// There are using flags for B and C only; no matching GA flag or GA remaining-time value
        /// exists in this class.
        /// </summary>
        private uFrame.MVVM.P<bool> _GBIsUsingProperty;
        
        private uFrame.MVVM.P<bool> _GCIsUsingProperty;
        
        /// <summary>
        /// Both remaining times are plain ints, and Write passes them to the stream unchanged. This
        /// class has no timer, so any countdown has to come from code that assigns these values.
        /// </summary>
        private uFrame.MVVM.P<int> _GBUsingRemainTimeProperty;
        
        private uFrame.MVVM.P<int> _GCUsingRemainTimeProperty;
        
        /// <summary>
        /// The three GBox values (remaining time, opening flag, count) are serialized together in
        /// Read and Write, directly after the two using timers.
        /// </summary>
        private uFrame.MVVM.P<int> _GBoxOpenRemainTimeProperty;
        
        private uFrame.MVVM.P<bool> _GBoxIsOpeningProperty;
        
        private uFrame.MVVM.P<int> _GBoxCountProperty;
        
        /// <summary>
        /// This is stored as a plain int; nothing in this class checks it against the size of
        /// OpenBoxItemCollection.
        /// </summary>
        private uFrame.MVVM.P<int> _CurrentIsOpeningIndexProperty;
        
        /// <summary>
        /// Like PlayerID, these three strings are created in Bind and listed in FillProperties, but
        /// they are never read or written by the serialization methods.
        /// </summary>
        private uFrame.MVVM.P<string> _GATipTextShowProperty;
        
        private uFrame.MVVM.P<string> _GBTipTextShowProperty;
        
        private uFrame.MVVM.P<string> _GCTipTextShowProperty;
        
        /// <summary>
        /// These are the last single values in the Read and Write order; anything added after them
        /// has to go in the same position in both methods to keep the sequences aligned.
        /// </summary>
        private uFrame.MVVM.P<bool> _CanUseGAProperty;
        
        private uFrame.MVVM.P<bool> _CanUseGBProperty;
        
        private uFrame.MVVM.P<bool> _CanUseGCProperty;
        
        /// <summary>
        /// SkinItemCollection and OpenBoxItemCollection hold view models and are exchanged only
        /// under DeepSerialize. SkillItemCollection holds strings and is never serialized here.
        /// </summary>
        private uFrame.MVVM.ModelCollection<SnailSkinItemViewModel> _SkinItemCollection;
        
        private uFrame.MVVM.ModelCollection<string> _SkillItemCollection;
        
        private uFrame.MVVM.ModelCollection<OpenBoxItemViewModel> _OpenBoxItemCollection;
        
        /// <summary>
        /// All eight signals are null until Bind. Each one is created with this view model as owner
        /// and receives a new command object whenever the matching Execute method runs.
        /// </summary>
        private uFrame.MVVM.Signal<InitRoleScreenCmdCommand> _InitRoleScreenCmd;
        
        private uFrame.MVVM.Signal<UsePropCmdCommand> _UsePropCmd;
        
        private uFrame.MVVM.Signal<StartOpenBoxCmdCommand> _StartOpenBoxCmd;
        
        private uFrame.MVVM.Signal<ColletBoxCmdCommand> _ColletBoxCmd;
        
        private uFrame.MVVM.Signal<PayForCollectBoxCmdCommand> _PayForCollectBoxCmd;
        
        private uFrame.MVVM.Signal<RefreshBoxCommand> _RefreshBox;
        private uFrame.MVVM.Signal<ShowUseHeartEffectCommand> _ShowUseHeartEffect;

        private uFrame.MVVM.Signal<ShowUseTowerEffectCommand> _ShowUseTowerEffect;
        
        /// <summary>
        /// This only forwards the aggregator to the base constructor; no wrapper, collection or
        /// signal exists until Bind runs.
        /// </summary>
        public RoleScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// These accessors expose the wrapper objects themselves. Setting one swaps the backing
        /// field, so both the value accessors and FillProperties see the new wrapper. A subclass
        /// override of the getter alone redirects the value accessors, but FillProperties reads the
        /// field and still lists the original wrapper.
        /// </summary>
        public virtual uFrame.MVVM.P<bool> IsCompoundingProperty
        {
            get
            {
                return this._IsCompoundingProperty;
            }
            set
            {
                this._IsCompoundingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<CompoundAItemViewModel> AViewModelProperty
        {
            get
            {
                return this._AViewModelProperty;
            }
            set
            {
                this._AViewModelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<CompoundBItemViewModel> BViewModelProperty
        {
            get
            {
                return this._BViewModelProperty;
            }
            set
            {
                this._BViewModelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<CompoundCItemViewModel> CViewModelProperty
        {
            get
            {
                return this._CViewModelProperty;
            }
            set
            {
                this._CViewModelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GATypeProperty
        {
            get
            {
                return this._GATypeProperty;
            }
            set
            {
                this._GATypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GBTypeProperty
        {
            get
            {
                return this._GBTypeProperty;
            }
            set
            {
                this._GBTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GCTypeProperty
        {
            get
            {
                return this._GCTypeProperty;
            }
            set
            {
                this._GCTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<MainObjectSkillType> SelectSkillProperty
        {
            get
            {
                return this._SelectSkillProperty;
            }
            set
            {
                this._SelectSkillProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> PlayerIDProperty
        {
            get
            {
                return this._PlayerIDProperty;
            }
            set
            {
                this._PlayerIDProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> PlayerLevelProperty
        {
            get
            {
                return this._PlayerLevelProperty;
            }
            set
            {
                this._PlayerLevelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GACountProperty
        {
            get
            {
                return this._GACountProperty;
            }
            set
            {
                this._GACountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GBCountProperty
        {
            get
            {
                return this._GBCountProperty;
            }
            set
            {
                this._GBCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GCCountProperty
        {
            get
            {
                return this._GCCountProperty;
            }
            set
            {
                this._GCCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> SelectSkinProperty
        {
            get
            {
                return this._SelectSkinProperty;
            }
            set
            {
                this._SelectSkinProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> GBIsUsingProperty
        {
            get
            {
                return this._GBIsUsingProperty;
            }
            set
            {
                this._GBIsUsingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> GCIsUsingProperty
        {
            get
            {
                return this._GCIsUsingProperty;
            }
            set
            {
                this._GCIsUsingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GBUsingRemainTimeProperty
        {
            get
            {
                return this._GBUsingRemainTimeProperty;
            }
            set
            {
                this._GBUsingRemainTimeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GCUsingRemainTimeProperty
        {
            get
            {
                return this._GCUsingRemainTimeProperty;
            }
            set
            {
                this._GCUsingRemainTimeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GBoxOpenRemainTimeProperty
        {
            get
            {
                return this._GBoxOpenRemainTimeProperty;
            }
            set
            {
                this._GBoxOpenRemainTimeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> GBoxIsOpeningProperty
        {
            get
            {
                return this._GBoxIsOpeningProperty;
            }
            set
            {
                this._GBoxIsOpeningProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GBoxCountProperty
        {
            get
            {
                return this._GBoxCountProperty;
            }
            set
            {
                this._GBoxCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> CurrentIsOpeningIndexProperty
        {
            get
            {
                return this._CurrentIsOpeningIndexProperty;
            }
            set
            {
                this._CurrentIsOpeningIndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> GATipTextShowProperty
        {
            get
            {
                return this._GATipTextShowProperty;
            }
            set
            {
                this._GATipTextShowProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> GBTipTextShowProperty
        {
            get
            {
                return this._GBTipTextShowProperty;
            }
            set
            {
                this._GBTipTextShowProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> GCTipTextShowProperty
        {
            get
            {
                return this._GCTipTextShowProperty;
            }
            set
            {
                this._GCTipTextShowProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> CanUseGAProperty
        {
            get
            {
                return this._CanUseGAProperty;
            }
            set
            {
                this._CanUseGAProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> CanUseGBProperty
        {
            get
            {
                return this._CanUseGBProperty;
            }
            set
            {
                this._CanUseGBProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> CanUseGCProperty
        {
            get
            {
                return this._CanUseGCProperty;
            }
            set
            {
                this._CanUseGCProperty = value;
            }
        }
        
        /// <summary>
        /// These accessors go through the virtual wrapper property rather than the field, then
        /// through the wrapper's Value. An override of IsCompoundingProperty therefore also changes
        /// what this accessor reads and writes.
        /// </summary>
        public virtual bool IsCompounding
        {
            get
            {
                return this.IsCompoundingProperty.Value;
            }
            set
            {
                this.IsCompoundingProperty.Value = value;
            }
        }
        
        public virtual CompoundAItemViewModel AViewModel
        {
            get
            {
                return this.AViewModelProperty.Value;
            }
            set
            {
                this.AViewModelProperty.Value = value;
            }
        }
        
        public virtual CompoundBItemViewModel BViewModel
        {
            get
            {
                return this.BViewModelProperty.Value;
            }
            set
            {
                this.BViewModelProperty.Value = value;
            }
        }
        
        public virtual CompoundCItemViewModel CViewModel
        {
            get
            {
                return this.CViewModelProperty.Value;
            }
            set
            {
                this.CViewModelProperty.Value = value;
            }
        }
        
        public virtual int GAType
        {
            get
            {
                return this.GATypeProperty.Value;
            }
            set
            {
                this.GATypeProperty.Value = value;
            }
        }
        
        public virtual int GBType
        {
            get
            {
                return this.GBTypeProperty.Value;
            }
            set
            {
                this.GBTypeProperty.Value = value;
            }
        }
        
        public virtual int GCType
        {
            get
            {
                return this.GCTypeProperty.Value;
            }
            set
            {
                this.GCTypeProperty.Value = value;
            }
        }
        
        public virtual MainObjectSkillType SelectSkill
        {
            get
            {
                return this.SelectSkillProperty.Value;
            }
            set
            {
                this.SelectSkillProperty.Value = value;
            }
        }
        
        public virtual string PlayerID
        {
            get
            {
                return this.PlayerIDProperty.Value;
            }
            set
            {
                this.PlayerIDProperty.Value = value;
            }
        }
        
        public virtual int PlayerLevel
        {
            get
            {
                return this.PlayerLevelProperty.Value;
            }
            set
            {
                this.PlayerLevelProperty.Value = value;
            }
        }
        
        public virtual int GACount
        {
            get
            {
                return this.GACountProperty.Value;
            }
            set
            {
                this.GACountProperty.Value = value;
            }
        }
        
        public virtual int GBCount
        {
            get
            {
                return this.GBCountProperty.Value;
            }
            set
            {
                this.GBCountProperty.Value = value;
            }
        }
        
        public virtual int GCCount
        {
            get
            {
                return this.GCCountProperty.Value;
            }
            set
            {
                this.GCCountProperty.Value = value;
            }
        }
        
        public virtual int SelectSkin
        {
            get
            {
                return this.SelectSkinProperty.Value;
            }
            set
            {
                this.SelectSkinProperty.Value = value;
            }
        }
        
        public virtual bool GBIsUsing
        {
            get
            {
                return this.GBIsUsingProperty.Value;
            }
            set
            {
                this.GBIsUsingProperty.Value = value;
            }
        }
        
        public virtual bool GCIsUsing
        {
            get
            {
                return this.GCIsUsingProperty.Value;
            }
            set
            {
                this.GCIsUsingProperty.Value = value;
            }
        }
        
        public virtual int GBUsingRemainTime
        {
            get
            {
                return this.GBUsingRemainTimeProperty.Value;
            }
            set
            {
                this.GBUsingRemainTimeProperty.Value = value;
            }
        }
        
        public virtual int GCUsingRemainTime
        {
            get
            {
                return this.GCUsingRemainTimeProperty.Value;
            }
            set
            {
                this.GCUsingRemainTimeProperty.Value = value;
            }
        }
        
        public virtual int GBoxOpenRemainTime
        {
            get
            {
                return this.GBoxOpenRemainTimeProperty.Value;
            }
            set
            {
                this.GBoxOpenRemainTimeProperty.Value = value;
            }
        }
        
        public virtual bool GBoxIsOpening
        {
            get
            {
                return this.GBoxIsOpeningProperty.Value;
            }
            set
            {
                this.GBoxIsOpeningProperty.Value = value;
            }
        }
        
        public virtual int GBoxCount
        {
            get
            {
                return this.GBoxCountProperty.Value;
            }
            set
            {
                this.GBoxCountProperty.Value = value;
            }
        }
        
        public virtual int CurrentIsOpeningIndex
        {
            get
            {
                return this.CurrentIsOpeningIndexProperty.Value;
            }
            set
            {
                this.CurrentIsOpeningIndexProperty.Value = value;
            }
        }
        
        public virtual string GATipTextShow
        {
            get
            {
                return this.GATipTextShowProperty.Value;
            }
            set
            {
                this.GATipTextShowProperty.Value = value;
            }
        }
        
        public virtual string GBTipTextShow
        {
            get
            {
                return this.GBTipTextShowProperty.Value;
            }
            set
            {
                this.GBTipTextShowProperty.Value = value;
            }
        }
        
        public virtual string GCTipTextShow
        {
            get
            {
                return this.GCTipTextShowProperty.Value;
            }
            set
            {
                this.GCTipTextShowProperty.Value = value;
            }
        }
        
        public virtual bool CanUseGA
        {
            get
            {
                return this.CanUseGAProperty.Value;
            }
            set
            {
                this.CanUseGAProperty.Value = value;
            }
        }
        
        public virtual bool CanUseGB
        {
            get
            {
                return this.CanUseGBProperty.Value;
            }
            set
            {
                this.CanUseGBProperty.Value = value;
            }
        }
        
        public virtual bool CanUseGC
        {
            get
            {
                return this.CanUseGCProperty.Value;
            }
            set
            {
                this.CanUseGCProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Read calls Clear and AddRange on whatever object this property returns, and Write
        /// serializes the same object. Replacing a collection after Bind therefore redirects both
        /// methods, while FillProperties still lists the field.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<SnailSkinItemViewModel> SkinItemCollection
        {
            get
            {
                return this._SkinItemCollection;
            }
            set
            {
                this._SkinItemCollection = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<string> SkillItemCollection
        {
            get
            {
                return this._SkillItemCollection;
            }
            set
            {
                this._SkillItemCollection = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<OpenBoxItemViewModel> OpenBoxItemCollection
        {
            get
            {
                return this._OpenBoxItemCollection;
            }
            set
            {
                this._OpenBoxItemCollection = value;
            }
        }
        
        /// <summary>
        /// The Execute methods and FillCommands both use these properties rather than the fields.
        /// Replacing a signal after Bind therefore changes where later commands go and what gets
        /// listed.
        /// </summary>
        public virtual uFrame.MVVM.Signal<InitRoleScreenCmdCommand> InitRoleScreenCmd
        {
            get
            {
                return this._InitRoleScreenCmd;
            }
            set
            {
                this._InitRoleScreenCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<UsePropCmdCommand> UsePropCmd
        {
            get
            {
                return this._UsePropCmd;
            }
            set
            {
                this._UsePropCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<StartOpenBoxCmdCommand> StartOpenBoxCmd
        {
            get
            {
                return this._StartOpenBoxCmd;
            }
            set
            {
                this._StartOpenBoxCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ColletBoxCmdCommand> ColletBoxCmd
        {
            get
            {
                return this._ColletBoxCmd;
            }
            set
            {
                this._ColletBoxCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<PayForCollectBoxCmdCommand> PayForCollectBoxCmd
        {
            get
            {
                return this._PayForCollectBoxCmd;
            }
            set
            {
                this._PayForCollectBoxCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<RefreshBoxCommand> RefreshBox
        {
            get
            {
                return this._RefreshBox;
            }
            set
            {
                this._RefreshBox = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ShowUseHeartEffectCommand> ShowUseHeartEffect
        {
            get
            {
                return this._ShowUseHeartEffect;
            }
            set
            {
                this._ShowUseHeartEffect = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ShowUseTowerEffectCommand> ShowUseTowerEffect
        {
            get
            {
                return this._ShowUseTowerEffect;
            }
            set
            {
                this._ShowUseTowerEffect = value;
            }
        }

        /// <summary>
        /// Must be called before any value accessor, Execute method, Read or Write, since all of
        /// them dereference objects created here. Calling it a second time replaces every signal,
        /// wrapper and collection with new objects, and whatever the old ones held is discarded.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Signals are assigned through their virtual property setters. The wrappers and
            // collections below are assigned straight to their fields, so an overridden setter
            // sees only the signals.
            this.InitRoleScreenCmd = new uFrame.MVVM.Signal<InitRoleScreenCmdCommand>(this);
            this.UsePropCmd = new uFrame.MVVM.Signal<UsePropCmdCommand>(this);
            this.StartOpenBoxCmd = new uFrame.MVVM.Signal<StartOpenBoxCmdCommand>(this);
            this.ColletBoxCmd = new uFrame.MVVM.Signal<ColletBoxCmdCommand>(this);
            this.PayForCollectBoxCmd = new uFrame.MVVM.Signal<PayForCollectBoxCmdCommand>(this);
            this.RefreshBox = new uFrame.MVVM.Signal<RefreshBoxCommand>(this);
            this.ShowUseHeartEffect = new uFrame.MVVM.Signal<ShowUseHeartEffectCommand>(this);
            this.ShowUseTowerEffect = new uFrame.MVVM.Signal<ShowUseTowerEffectCommand>(this);
            // Each wrapper gets this view model as owner and a name equal to its property name. No
            // starting value is assigned here, so each wrapper begins with whatever its own
            // constructor sets.
            this._IsCompoundingProperty = new uFrame.MVVM.P<bool>(this, "IsCompounding");
            this._AViewModelProperty = new uFrame.MVVM.P<CompoundAItemViewModel>(this, "AViewModel");
            this._BViewModelProperty = new uFrame.MVVM.P<CompoundBItemViewModel>(this, "BViewModel");
            this._CViewModelProperty = new uFrame.MVVM.P<CompoundCItemViewModel>(this, "CViewModel");
            this._GATypeProperty = new uFrame.MVVM.P<int>(this, "GAType");
            this._GBTypeProperty = new uFrame.MVVM.P<int>(this, "GBType");
            this._GCTypeProperty = new uFrame.MVVM.P<int>(this, "GCType");
            this._SelectSkillProperty = new uFrame.MVVM.P<MainObjectSkillType>(this, "SelectSkill");
            this._PlayerIDProperty = new uFrame.MVVM.P<string>(this, "PlayerID");
            this._PlayerLevelProperty = new uFrame.MVVM.P<int>(this, "PlayerLevel");
            this._GACountProperty = new uFrame.MVVM.P<int>(this, "GACount");
            this._GBCountProperty = new uFrame.MVVM.P<int>(this, "GBCount");
            this._GCCountProperty = new uFrame.MVVM.P<int>(this, "GCCount");
            this._SelectSkinProperty = new uFrame.MVVM.P<int>(this, "SelectSkin");
            this._GBIsUsingProperty = new uFrame.MVVM.P<bool>(this, "GBIsUsing");
            this._GCIsUsingProperty = new uFrame.MVVM.P<bool>(this, "GCIsUsing");
            this._GBUsingRemainTimeProperty = new uFrame.MVVM.P<int>(this, "GBUsingRemainTime");
            this._GCUsingRemainTimeProperty = new uFrame.MVVM.P<int>(this, "GCUsingRemainTime");
            this._GBoxOpenRemainTimeProperty = new uFrame.MVVM.P<int>(this, "GBoxOpenRemainTime");
            this._GBoxIsOpeningProperty = new uFrame.MVVM.P<bool>(this, "GBoxIsOpening");
            this._GBoxCountProperty = new uFrame.MVVM.P<int>(this, "GBoxCount");
            this._CurrentIsOpeningIndexProperty = new uFrame.MVVM.P<int>(this, "CurrentIsOpeningIndex");
            this._GATipTextShowProperty = new uFrame.MVVM.P<string>(this, "GATipTextShow");
            this._GBTipTextShowProperty = new uFrame.MVVM.P<string>(this, "GBTipTextShow");
            this._GCTipTextShowProperty = new uFrame.MVVM.P<string>(this, "GCTipTextShow");
            this._CanUseGAProperty = new uFrame.MVVM.P<bool>(this, "CanUseGA");
            this._CanUseGBProperty = new uFrame.MVVM.P<bool>(this, "CanUseGB");
            this._CanUseGCProperty = new uFrame.MVVM.P<bool>(this, "CanUseGC");
            // The collections are created with this view model as owner and a name, in the same
            // way as the wrappers. Read later empties and refills the two view-model collections
            // in place rather than replacing these objects.
            this._SkinItemCollection = new uFrame.MVVM.ModelCollection<SnailSkinItemViewModel>(this, "SkinItemCollection");
            this._SkillItemCollection = new uFrame.MVVM.ModelCollection<string>(this, "SkillItemCollection");
            this._OpenBoxItemCollection = new uFrame.MVVM.ModelCollection<OpenBoxItemViewModel>(this, "OpenBoxItemCollection");
        }
        
        /// <summary>
        /// This fires a new parameterless command each time; it returns nothing and changes no
        /// state on this view model.
        /// </summary>
        public virtual void ExecuteInitRoleScreenCmd()
        {
            this.InitRoleScreenCmd.OnNext(new InitRoleScreenCmdCommand());
        }
        
        /// <summary>
        /// The int is copied into the command's Argument before OnNext, which matches the
        /// typeof(int) ParameterType registered for UsePropCmd in FillCommands. There is no range
        /// check, so zero or negative values pass through as given.
        /// </summary>
        public virtual void ExecuteUsePropCmd(int argument)
        {
            var cmd = new UsePropCmdCommand();
            cmd.Argument = argument;
            this.UsePropCmd.OnNext(cmd);
        }
        
        /// <summary>
        /// This sends a new StartOpenBoxCmdCommand. The GBox and open-index values above are not
        /// changed here, so any update to them has to come from whatever handles the signal.
        /// </summary>
        public virtual void ExecuteStartOpenBoxCmd()
        {
            this.StartOpenBoxCmd.OnNext(new StartOpenBoxCmdCommand());
        }
        
        /// <summary>
        /// The ColletBox spelling is used for the signal, the command type and the name registered
        /// in FillCommands, so code that looks the command up by name has to use that same string.
        /// </summary>
        public virtual void ExecuteColletBoxCmd()
        {
            this.ColletBoxCmd.OnNext(new ColletBoxCmdCommand());
        }
        
        /// <summary>
        /// This is parameterless like the other box commands. It carries no amount or index, so any
        /// cost or target has to be worked out by whatever receives it.
        /// </summary>
        public virtual void ExecutePayForCollectBoxCmd()
        {
            this.PayForCollectBoxCmd.OnNext(new PayForCollectBoxCmdCommand());
        }
        
        /// <summary>
        /// This pushes a new RefreshBoxCommand and reads or resets none of the box state in this
        /// class.
        /// </summary>
        public virtual void ExecuteRefreshBox()
        {
            this.RefreshBox.OnNext(new RefreshBoxCommand());
        }
        
        /// <summary>
        /// This fires a parameterless ShowUseHeartEffectCommand; the effect itself lives wherever
        /// the signal is subscribed.
        /// </summary>
        public virtual void ExecuteShowUseHeartEffect()
        {
            this.ShowUseHeartEffect.OnNext(new ShowUseHeartEffectCommand());
        }

        /// <summary>
        /// This works like the heart-effect method but on its own signal and command type, so a
        /// subscriber can tell the two effects apart by type.
        /// </summary>
        public virtual void ExecuteShowUseTowerEffect()
        {
            this.ShowUseTowerEffect.OnNext(new ShowUseTowerEffectCommand());
        }
        
        /// <summary>
        /// This keeps exactly the same key order as Write. Adding a serialized value therefore
        /// means adding it at the same place in both methods, and in the same DeepSerialize branch
        /// if it is a nested object.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            // The base reads its own values first, in the same order Write uses, before this class
            // reads its own.
            base.Read(stream);
            this.IsCompounding = stream.DeserializeBool("IsCompounding");
            // With DeepSerialize false the nested view models are not read and keep their current
            // objects. With it true, each is replaced by the deserialized object.
            if ((stream.DeepSerialize == true))
            {
                this.AViewModel = stream.DeserializeObject<CompoundAItemViewModel>("AViewModel");
            }
            if ((stream.DeepSerialize == true))
            {
                this.BViewModel = stream.DeserializeObject<CompoundBItemViewModel>("BViewModel");
            }
            if ((stream.DeepSerialize == true))
            {
                this.CViewModel = stream.DeserializeObject<CompoundCItemViewModel>("CViewModel");
            }
            this.GAType = stream.DeserializeInt("GAType");
            this.GBType = stream.DeserializeInt("GBType");
            this.GCType = stream.DeserializeInt("GCType");
            // The stored int is cast back without a range check. C# allows any int value in an
            // enum, so an unknown number yields an undefined MainObjectSkillType value instead of
            // an error.
            this.SelectSkill = ((MainObjectSkillType)(stream.DeserializeInt("SelectSkill")));
            this.PlayerLevel = stream.DeserializeInt("PlayerLevel");
            this.GACount = stream.DeserializeInt("GACount");
            this.GBCount = stream.DeserializeInt("GBCount");
            this.GCCount = stream.DeserializeInt("GCCount");
            this.SelectSkin = stream.DeserializeInt("SelectSkin");
            // The using flags and the remaining times are read one after the other, so a stream
            // holds flag, flag, time, time rather than a flag-and-time pair per item.
            this.GBIsUsing = stream.DeserializeBool("GBIsUsing");
            this.GCIsUsing = stream.DeserializeBool("GCIsUsing");
            this.GBUsingRemainTime = stream.DeserializeInt("GBUsingRemainTime");
            this.GCUsingRemainTime = stream.DeserializeInt("GCUsingRemainTime");
            this.GBoxOpenRemainTime = stream.DeserializeInt("GBoxOpenRemainTime");
            this.GBoxIsOpening = stream.DeserializeBool("GBoxIsOpening");
            this.GBoxCount = stream.DeserializeInt("GBoxCount");
            this.CurrentIsOpeningIndex = stream.DeserializeInt("CurrentIsOpeningIndex");
            this.CanUseGA = stream.DeserializeBool("CanUseGA");
            this.CanUseGB = stream.DeserializeBool("CanUseGB");
            this.CanUseGC = stream.DeserializeBool("CanUseGC");
            // The collection is cleared before AddRange, so reading into an already filled view
            // model replaces its items instead of appending. For example, 3 existing skins and 2
            // in the stream leave 2, not 5.
            if ((stream.DeepSerialize == true))
            {
                this.SkinItemCollection.Clear();
                this.SkinItemCollection.AddRange(stream.DeserializeObjectArray<SnailSkinItemViewModel>("SkinItemCollection"));
            }
            // SkillItemCollection has no counterpart here or in Write, so its items survive a Read
            // unchanged.
            if ((stream.DeepSerialize == true))
            {
                this.OpenBoxItemCollection.Clear();
                this.OpenBoxItemCollection.AddRange(stream.DeserializeObjectArray<OpenBoxItemViewModel>("OpenBoxItemCollection"));
            }
        }
        
        /// <summary>
        /// With DeepSerialize true this writes 26 entries after the base's own: IsCompounding,
        /// three nested objects, 20 further scalars and two arrays. With it false only the 21
        /// scalars are written.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsCompounding", this.IsCompounding);
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("AViewModel", this.AViewModel);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("BViewModel", this.BViewModel);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("CViewModel", this.CViewModel);
            }
            stream.SerializeInt("GAType", this.GAType);
            stream.SerializeInt("GBType", this.GBType);
            stream.SerializeInt("GCType", this.GCType);
            // The enum is written as its underlying int, which is the form Read expects when it
            // casts back.
            stream.SerializeInt("SelectSkill", ((int)(this.SelectSkill)));
            stream.SerializeInt("PlayerLevel", this.PlayerLevel);
            stream.SerializeInt("GACount", this.GACount);
            stream.SerializeInt("GBCount", this.GBCount);
            stream.SerializeInt("GCCount", this.GCCount);
            stream.SerializeInt("SelectSkin", this.SelectSkin);
            stream.SerializeBool("GBIsUsing", this.GBIsUsing);
            stream.SerializeBool("GCIsUsing", this.GCIsUsing);
            stream.SerializeInt("GBUsingRemainTime", this.GBUsingRemainTime);
            stream.SerializeInt("GCUsingRemainTime", this.GCUsingRemainTime);
            stream.SerializeInt("GBoxOpenRemainTime", this.GBoxOpenRemainTime);
            stream.SerializeBool("GBoxIsOpening", this.GBoxIsOpening);
            stream.SerializeInt("GBoxCount", this.GBoxCount);
            stream.SerializeInt("CurrentIsOpeningIndex", this.CurrentIsOpeningIndex);
            stream.SerializeBool("CanUseGA", this.CanUseGA);
            stream.SerializeBool("CanUseGB", this.CanUseGB);
            stream.SerializeBool("CanUseGC", this.CanUseGC);
            // Arrays are written only in deep mode, matching the gated Clear and AddRange in Read;
            // a shallow write followed by a shallow read leaves both collections untouched.
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<SnailSkinItemViewModel>("SkinItemCollection", this.SkinItemCollection);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<OpenBoxItemViewModel>("OpenBoxItemCollection", this.OpenBoxItemCollection);
            }
        }

        /// <summary>
        /// This registers all eight signals by name after the base's own entries, using the signal
        /// properties. If it runs before Bind, it lists null signals. ParameterType is void for
        /// seven of the commands and int only for UsePropCmd.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("InitRoleScreenCmd", this.InitRoleScreenCmd) {
                    ParameterType = typeof(void)});
            // This is the only int entry, matching ExecuteUsePropCmd(int) and the Argument field
            // it fills.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UsePropCmd", this.UsePropCmd) {
                    ParameterType = typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("StartOpenBoxCmd", this.StartOpenBoxCmd) {
                    ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ColletBoxCmd", this.ColletBoxCmd) {
                    ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("PayForCollectBoxCmd", this.PayForCollectBoxCmd) {
                    ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("RefreshBox", this.RefreshBox) {
                    ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShowUseHeartEffect", this.ShowUseHeartEffect) {
                    ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShowUseTowerEffect", this.ShowUseTowerEffect) {
                    ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// This adds 31 descriptors: all 28 single-value wrappers and the three collections, each
        /// taken from its backing field. The first flag is true exactly for view-model-typed
        /// values, the second for the three collections, and the third only for the enum
        /// SelectSkill.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsCompoundingProperty, false, false, false, false));
            // The first flag is set for A, B and C, the wrappers whose value type is a nested view
            // model.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._AViewModelProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._BViewModelProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CViewModelProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GATypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GCTypeProperty, false, false, false, false));
            // This is the only entry with the third flag set, and SelectSkill is the only
            // enum-typed wrapper.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SelectSkillProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._PlayerIDProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._PlayerLevelProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GACountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GCCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SelectSkinProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBIsUsingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GCIsUsingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBUsingRemainTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GCUsingRemainTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBoxOpenRemainTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBoxIsOpeningProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBoxCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CurrentIsOpeningIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GATipTextShowProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GBTipTextShowProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GCTipTextShowProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CanUseGAProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CanUseGBProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CanUseGCProperty, false, false, false, false));
            // Both view-model collections have the first and second flags set. SkillItemCollection
            // on the next line holds strings, so only its second flag is set.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SkinItemCollection, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SkillItemCollection, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._OpenBoxItemCollection, true, true, false, false));
        }
    }
}

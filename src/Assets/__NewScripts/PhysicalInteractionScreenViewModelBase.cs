/*
 * Holds the state of the physical-interaction screen: thirteen integer counters and timers, three
 * flags, one friend list for sending and one for receiving, and six command signals that take no
 * argument. Each int and bool property pairs a P<> backing object with a plain accessor that reads
 * or writes its Value. Bind creates every backing object, signal and collection, so it has to run
 * before any accessor, Execute method, Read or FillCommands touches them. Read and Write use
 * matching string keys in the same order. FillCommands and FillProperties hand the same members to
 * the base lists for lookup by name.
 */
namespace RenleDor.AEX
{
	using uFrame.MVVM;
	using UniRx;
	using System.Collections.Generic;
	using uFrame.IOC;
	using uFrame.Kernel;
	public class PhysicalInteractionScreenViewModelBase : MenuCommonScreenViewModel
	{
		/// <summary>
		/// These stay null until Bind runs; the plain int and bool accessors dereference them, so
		/// reading or setting PhysicalCurrentCount earlier throws NullReferenceException.
		/// </summary>
		private P<int> _PhysicalCurrentCountProperty;
		private P<int> _PhysicalMaxCountProperty;
		private P<int> _PhysicalRemainTimeProperty;
		private P<int> _PhysicalExtraGroupCountProperty;
		private P<int> _PhysicalTotalTimeProperty;
		private P<int> _FriendCountProperty;
		private P<int> _PhysicalPeriodCutProperty;
		private P<int> _PhysicalCountPerGroupProperty;
		private P<int> _PhysicalExtraCountProperty;
		private P<int> _FriendLevel1CountProperty;
		private P<int> _FriendLevel2CountProperty;
		private P<int> _FriendLevel3CountProperty;
		private P<int> _FriendLevel4CountProperty;
		private P<bool> _IsSendLoadingProperty;
		private P<bool> _IsReceiveLoadingProperty;
		private P<bool> _SucceededLinkFacebookProperty;
		/// <summary>
		/// There are two separate lists of PhysicalFriendItemViewModel, one for the send side and
		/// one for the receive side; Bind creates both, and Read refills each as a whole.
		/// </summary>
		private ModelCollection<PhysicalFriendItemViewModel> _SendFriendCollection;
		private ModelCollection<PhysicalFriendItemViewModel> _ReceiveFriendCollection;
		
		/// <summary>
		/// Also null until Bind; the Execute methods below call OnNext on them without a null
		/// check.
		/// </summary>
		private Signal<GetExtraMaxLifeCmdCommand> _GetExtraMaxLifeCmd;
		private Signal<InviteFriendsCmdCommand> _InviteFriendsCmd;
		private Signal<UpdatePhysicalScreenCmdCommand> _UpdatePhysicalScreenCmd;
		private Signal<SendLifesCmdCommand> _SendLifesCmd;
		private Signal<ReceiveLifesCmdCommand> _ReceiveLifesCmd;
		private Signal<WathchAdsCmdCommand> _WathchAdsCmd;
		
		public PhysicalInteractionScreenViewModelBase(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
		
		/// <summary>
		/// Bind assigns this field and the other P&lt;&gt; and collection backing fields directly,
		/// so an override of this setter, or of any sibling setter, is not run at bind time.
		/// </summary>
		public virtual P<int> PhysicalCurrentCountProperty
		{
			get
			{
				return _PhysicalCurrentCountProperty;
			}
			set
			{
				_PhysicalCurrentCountProperty = value;
			}
		}
		
		public virtual P<int> PhysicalMaxCountProperty
		{
			get
			{
				return _PhysicalMaxCountProperty;
			}
			set
			{
				_PhysicalMaxCountProperty = value;
			}
		}
		
		public virtual P<int> PhysicalRemainTimeProperty
		{
			get
			{
				return _PhysicalRemainTimeProperty;
			}
			set
			{
				_PhysicalRemainTimeProperty = value;
			}
		}
		
		public virtual P<int> PhysicalExtraGroupCountProperty
		{
			get
			{
				return _PhysicalExtraGroupCountProperty;
			}
			set
			{
				_PhysicalExtraGroupCountProperty = value;
			}
		}
		
		public virtual P<int> PhysicalTotalTimeProperty
		{
			get
			{
				return _PhysicalTotalTimeProperty;
			}
			set
			{
				_PhysicalTotalTimeProperty = value;
			}
		}
		
		public virtual P<int> FriendCountProperty
		{
			get
			{
				return _FriendCountProperty;
			}
			set
			{
				_FriendCountProperty = value;
			}
		}
		
		public virtual P<int> PhysicalPeriodCutProperty
		{
			get
			{
				return _PhysicalPeriodCutProperty;
			}
			set
			{
				_PhysicalPeriodCutProperty = value;
			}
		}
		
		public virtual P<int> PhysicalCountPerGroupProperty
		{
			get
			{
				return _PhysicalCountPerGroupProperty;
			}
			set
			{
				_PhysicalCountPerGroupProperty = value;
			}
		}
		
		public virtual P<int> PhysicalExtraCountProperty
		{
			get
			{
				return _PhysicalExtraCountProperty;
			}
			set
			{
				_PhysicalExtraCountProperty = value;
			}
		}
		
		public virtual P<int> FriendLevel1CountProperty
		{
			get
			{
				return _FriendLevel1CountProperty;
			}
			set
			{
				_FriendLevel1CountProperty = value;
			}
		}
		
		public virtual P<int> FriendLevel2CountProperty
		{
			get
			{
				return _FriendLevel2CountProperty;
			}
			set
			{
				_FriendLevel2CountProperty = value;
			}
		}
		
		public virtual P<int> FriendLevel3CountProperty
		{
			get
			{
				return _FriendLevel3CountProperty;
			}
			set
			{
				_FriendLevel3CountProperty = value;
			}
		}
		
		public virtual P<int> FriendLevel4CountProperty
		{
			get
			{
				return _FriendLevel4CountProperty;
			}
			set
			{
				_FriendLevel4CountProperty = value;
			}
		}
		
		public virtual P<bool> IsSendLoadingProperty
		{
			get
			{
				return _IsSendLoadingProperty;
			}
			set
			{
				_IsSendLoadingProperty = value;
			}
		}
		
		public virtual P<bool> IsReceiveLoadingProperty
		{
			get
			{
				return _IsReceiveLoadingProperty;
			}
			set
			{
				_IsReceiveLoadingProperty = value;
			}
		}
		
		public virtual P<bool> SucceededLinkFacebookProperty
		{
			get
			{
				return _SucceededLinkFacebookProperty;
			}
			set
			{
				_SucceededLinkFacebookProperty = value;
			}
		}
		
		/// <summary>
		/// Goes through the virtual PhysicalCurrentCountProperty getter, not the field, so a
		/// subclass that overrides that property changes where this value is stored; every plain
		/// accessor below repeats this pattern for its own backing property.
		/// </summary>
		public virtual int PhysicalCurrentCount
		{
			get
			{
				return PhysicalCurrentCountProperty.Value;
			}
			set
			{
				PhysicalCurrentCountProperty.Value = value;
			}
		}
		
		public virtual int PhysicalMaxCount
		{
			get
			{
				return PhysicalMaxCountProperty.Value;
			}
			set
			{
				PhysicalMaxCountProperty.Value = value;
			}
		}
		
		public virtual int PhysicalRemainTime
		{
			get
			{
				return PhysicalRemainTimeProperty.Value;
			}
			set
			{
				PhysicalRemainTimeProperty.Value = value;
			}
		}
		
		public virtual int PhysicalExtraGroupCount
		{
			get
			{
				return PhysicalExtraGroupCountProperty.Value;
			}
			set
			{
				PhysicalExtraGroupCountProperty.Value = value;
			}
		}
		
		public virtual int PhysicalTotalTime
		{
			get
			{
				return PhysicalTotalTimeProperty.Value;
			}
			set
			{
				PhysicalTotalTimeProperty.Value = value;
			}
		}
		
		public virtual int FriendCount
		{
			get
			{
				return FriendCountProperty.Value;
			}
			set
			{
				FriendCountProperty.Value = value;
			}
		}
		
		public virtual int PhysicalPeriodCut
		{
			get
			{
				return PhysicalPeriodCutProperty.Value;
			}
			set
			{
				PhysicalPeriodCutProperty.Value = value;
			}
		}
		
		public virtual int PhysicalCountPerGroup
		{
			get
			{
				return PhysicalCountPerGroupProperty.Value;
			}
			set
			{
				PhysicalCountPerGroupProperty.Value = value;
			}
		}
		
		public virtual int PhysicalExtraCount
		{
			get
			{
				return PhysicalExtraCountProperty.Value;
			}
			set
			{
				PhysicalExtraCountProperty.Value = value;
			}
		}
		
		public virtual int FriendLevel1Count
		{
			get
			{
				return FriendLevel1CountProperty.Value;
			}
			set
			{
				FriendLevel1CountProperty.Value = value;
			}
		}
		
		public virtual int FriendLevel2Count
		{
			get
			{
				return FriendLevel2CountProperty.Value;
			}
			set
			{
				FriendLevel2CountProperty.Value = value;
			}
		}
		
		public virtual int FriendLevel3Count
		{
			get
			{
				return FriendLevel3CountProperty.Value;
			}
			set
			{
				FriendLevel3CountProperty.Value = value;
			}
		}
		
		public virtual int FriendLevel4Count
		{
			get
			{
				return FriendLevel4CountProperty.Value;
			}
			set
			{
				FriendLevel4CountProperty.Value = value;
			}
		}
		
		/// <summary>
		/// The three flags below follow the same pattern with P&lt;bool&gt;, and Read and Write
		/// move them with the Bool stream calls instead of the Int ones.
		/// </summary>
		public virtual bool IsSendLoading
		{
			get
			{
				return IsSendLoadingProperty.Value;
			}
			set
			{
				IsSendLoadingProperty.Value = value;
			}
		}
		
		public virtual bool IsReceiveLoading
		{
			get
			{
				return IsReceiveLoadingProperty.Value;
			}
			set
			{
				IsReceiveLoadingProperty.Value = value;
			}
		}
		
		public virtual bool SucceededLinkFacebook
		{
			get
			{
				return SucceededLinkFacebookProperty.Value;
			}
			set
			{
				SucceededLinkFacebookProperty.Value = value;
			}
		}
		
		public virtual ModelCollection<PhysicalFriendItemViewModel> SendFriendCollection
		{
			get
			{
				return _SendFriendCollection;
			}
			set
			{
				_SendFriendCollection = value;
			}
		}
		
		public virtual ModelCollection<PhysicalFriendItemViewModel> ReceiveFriendCollection
		{
			get
			{
				return _ReceiveFriendCollection;
			}
			set
			{
				_ReceiveFriendCollection = value;
			}
		}

		/// <summary>
		/// Each signal is set once in Bind; every Execute call passes it a fresh command instance
		/// that carries no payload.
		/// </summary>
		public virtual Signal<GetExtraMaxLifeCmdCommand> GetExtraMaxLifeCmd
		{
			get
			{
				return _GetExtraMaxLifeCmd;
			}
			set
			{
				_GetExtraMaxLifeCmd = value;
			}
		}

		public virtual Signal<InviteFriendsCmdCommand> InviteFriendsCmd
		{
			get
			{
				return _InviteFriendsCmd;
			}
			set
			{
				_InviteFriendsCmd = value;
			}
		}

		public virtual Signal<UpdatePhysicalScreenCmdCommand> UpdatePhysicalScreenCmd
		{
			get
			{
				return _UpdatePhysicalScreenCmd;
			}
			set
			{
				_UpdatePhysicalScreenCmd = value;
			}
		}

		public virtual Signal<SendLifesCmdCommand> SendLifesCmd
		{
			get
			{
				return _SendLifesCmd;
			}
			set
			{
				_SendLifesCmd = value;
			}
		}

		public virtual Signal<ReceiveLifesCmdCommand> ReceiveLifesCmd
		{
			get
			{
				return _ReceiveLifesCmd;
			}
			set
			{
				_ReceiveLifesCmd = value;
			}
		}

		public virtual Signal<WathchAdsCmdCommand> WathchAdsCmd
		{
			get
			{
				return _WathchAdsCmd;
			}
			set
			{
				_WathchAdsCmd = value;
			}
		}
		
		/// <summary>
		/// Every later member call depends on this method: until it runs, all eighteen backing
		/// fields and all six signals in this class are null.
		/// </summary>
		public override void Bind()
		{
			base.Bind();
			// Signals are assigned through their virtual setters, while the P<> fields and
			// collections below are assigned directly to the backing fields.
			GetExtraMaxLifeCmd = new Signal<GetExtraMaxLifeCmdCommand>(this);
			InviteFriendsCmd = new Signal<InviteFriendsCmdCommand>(this);
			UpdatePhysicalScreenCmd = new Signal<UpdatePhysicalScreenCmdCommand>(this);
			SendLifesCmd = new Signal<SendLifesCmdCommand>(this);
			ReceiveLifesCmd = new Signal<ReceiveLifesCmdCommand>(this);
			WathchAdsCmd = new Signal<WathchAdsCmdCommand>(this);
			// Each name string here is the same text used as that value's key in Read and Write
			// and as its entry name elsewhere, so renaming one place alone splits them.
			_PhysicalCurrentCountProperty = new P<int>(this, "PhysicalCurrentCount");
			_PhysicalMaxCountProperty = new P<int>(this, "PhysicalMaxCount");
			_PhysicalRemainTimeProperty = new P<int>(this, "PhysicalRemainTime");
			_PhysicalExtraGroupCountProperty = new P<int>(this, "PhysicalExtraGroupCount");
			_PhysicalTotalTimeProperty = new P<int>(this, "PhysicalTotalTime");
			_FriendCountProperty = new P<int>(this, "FriendCount");
			_PhysicalPeriodCutProperty = new P<int>(this, "PhysicalPeriodCut");
			_PhysicalCountPerGroupProperty = new P<int>(this, "PhysicalCountPerGroup");
			_PhysicalExtraCountProperty = new P<int>(this, "PhysicalExtraCount");
			_FriendLevel1CountProperty = new P<int>(this, "FriendLevel1Count");
			_FriendLevel2CountProperty = new P<int>(this, "FriendLevel2Count");
			_FriendLevel3CountProperty = new P<int>(this, "FriendLevel3Count");
			_FriendLevel4CountProperty = new P<int>(this, "FriendLevel4Count");
			_IsSendLoadingProperty = new P<bool>(this, "IsSendLoading");
			_IsReceiveLoadingProperty = new P<bool>(this, "IsReceiveLoading");
			_SucceededLinkFacebookProperty = new P<bool>(this, "SucceededLinkFacebook");
			_SendFriendCollection = new ModelCollection<PhysicalFriendItemViewModel>(this, "SendFriendCollection");
			_ReceiveFriendCollection = new ModelCollection<PhysicalFriendItemViewModel>(this, "ReceiveFriendCollection");
		}
		
		/// <summary>
		/// Each call hands a new GetExtraMaxLifeCmdCommand to the signal; the other five Execute
		/// methods do the same for their own signal and, like this one, throw
		/// NullReferenceException before Bind.
		/// </summary>
		public virtual void ExecuteGetExtraMaxLifeCmd()
		{
			GetExtraMaxLifeCmd.OnNext(new GetExtraMaxLifeCmdCommand());
		}
		
		public virtual void ExecuteInviteFriendsCmd()
		{
			InviteFriendsCmd.OnNext(new InviteFriendsCmdCommand());
		}
		
		public virtual void ExecuteUpdatePhysicalScreenCmd()
		{
			UpdatePhysicalScreenCmd.OnNext(new UpdatePhysicalScreenCmdCommand());
		}
		
		public virtual void ExecuteSendLifesCmd()
		{
			SendLifesCmd.OnNext(new SendLifesCmdCommand());
		}
		
		public virtual void ExecuteReceiveLifesCmd()
		{
			ReceiveLifesCmd.OnNext(new ReceiveLifesCmdCommand());
		}
		
		public virtual void ExecuteWathchAdsCmd()
		{
			WathchAdsCmd.OnNext(new WathchAdsCmdCommand());
		}
		
		/// <summary>
		/// Assigns through the public accessors, so Bind must have run first; values are read under
		/// the same keys and in the same order that Write emits them.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			// For example, a stream written with PhysicalCurrentCount 3 and PhysicalMaxCount 5
			// restores those two values here, before any friend list is read.
			PhysicalCurrentCount = stream.DeserializeInt("PhysicalCurrentCount");
			PhysicalMaxCount = stream.DeserializeInt("PhysicalMaxCount");
			PhysicalRemainTime = stream.DeserializeInt("PhysicalRemainTime");
			PhysicalExtraGroupCount = stream.DeserializeInt("PhysicalExtraGroupCount");
			PhysicalTotalTime = stream.DeserializeInt("PhysicalTotalTime");
			FriendCount = stream.DeserializeInt("FriendCount");
			PhysicalPeriodCut = stream.DeserializeInt("PhysicalPeriodCut");
			PhysicalCountPerGroup = stream.DeserializeInt("PhysicalCountPerGroup");
			PhysicalExtraCount = stream.DeserializeInt("PhysicalExtraCount");
			FriendLevel1Count = stream.DeserializeInt("FriendLevel1Count");
			FriendLevel2Count = stream.DeserializeInt("FriendLevel2Count");
			FriendLevel3Count = stream.DeserializeInt("FriendLevel3Count");
			FriendLevel4Count = stream.DeserializeInt("FriendLevel4Count");
			// The three bool flags are restored with DeserializeBool, and, unlike the lists, they
			// are read on every call, deep or not.
			IsSendLoading = stream.DeserializeBool("IsSendLoading");
			IsReceiveLoading = stream.DeserializeBool("IsReceiveLoading");
			SucceededLinkFacebook = stream.DeserializeBool("SucceededLinkFacebook");

			// Friend lists are read only on a deep read; on a shallow read both lists keep
			// whatever they held before.
			if (stream.DeepSerialize)
			{
				var result = stream.DeserializeObjectArray<PhysicalFriendItemViewModel>("SendFriendCollection");
				// Clear then AddRange replaces the list; without Clear, a second deep read would
				// append duplicate entries.
				SendFriendCollection.Clear();
				SendFriendCollection.AddRange(result);
			}

			// This repeats the same DeepSerialize test for the receive list, so both lists are
			// restored together or neither is.
			if (stream.DeepSerialize)
			{
				var result = stream.DeserializeObjectArray<PhysicalFriendItemViewModel>("ReceiveFriendCollection");
				ReceiveFriendCollection.Clear();
				ReceiveFriendCollection.AddRange(result);
			}
		}
		
		/// <summary>
		/// Mirrors Read key for key; renaming a key in one method without the other breaks the
		/// round trip for that value.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			// Scalars are written unconditionally; only the two lists depend on DeepSerialize.
			stream.SerializeInt("PhysicalCurrentCount", PhysicalCurrentCount);
			stream.SerializeInt("PhysicalMaxCount", PhysicalMaxCount);
			stream.SerializeInt("PhysicalRemainTime", PhysicalRemainTime);
			stream.SerializeInt("PhysicalExtraGroupCount", PhysicalExtraGroupCount);
			stream.SerializeInt("PhysicalTotalTime", PhysicalTotalTime);
			stream.SerializeInt("FriendCount", FriendCount);
			stream.SerializeInt("PhysicalPeriodCut", PhysicalPeriodCut);
			stream.SerializeInt("PhysicalCountPerGroup", PhysicalCountPerGroup);
			stream.SerializeInt("PhysicalExtraCount", PhysicalExtraCount);
			stream.SerializeInt("FriendLevel1Count", FriendLevel1Count);
			stream.SerializeInt("FriendLevel2Count", FriendLevel2Count);
			stream.SerializeInt("FriendLevel3Count", FriendLevel3Count);
			stream.SerializeInt("FriendLevel4Count", FriendLevel4Count);
			stream.SerializeBool("IsSendLoading", IsSendLoading);
			stream.SerializeBool("IsReceiveLoading", IsReceiveLoading);
			stream.SerializeBool("SucceededLinkFacebook", SucceededLinkFacebook);

			// The lists are written only when DeepSerialize is set, which is the same condition
			// under which Read expects to find them.
			if (stream.DeepSerialize)
			{
				stream.SerializeArray("SendFriendCollection", SendFriendCollection);
			}

			if (stream.DeepSerialize)
			{
				stream.SerializeArray("ReceiveFriendCollection", ReceiveFriendCollection);
			}
		}
		
		/// <summary>
		/// The command names match the signal property names, and a ParameterType of typeof(void)
		/// fits the Execute methods, which take no argument; called before Bind, this would add
		/// entries holding null signals.
		/// </summary>
		protected override void FillCommands (List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("GetExtraMaxLifeCmd", GetExtraMaxLifeCmd) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("InviteFriendsCmd", InviteFriendsCmd) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("UpdatePhysicalScreenCmd", UpdatePhysicalScreenCmd) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("SendLifesCmd", SendLifesCmd) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("ReceiveLifesCmd", ReceiveLifesCmd) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("WathchAdsCmd", WathchAdsCmd) { ParameterType = typeof(void) });
		}
		
		protected override void FillProperties (List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			// Each scalar is registered with all four flags false, while the two collections at
			// the end pass true for the first two flags, as the achievement collection does in
			// AchievementScreenViewModelBase.
			list.Add(new ViewModelPropertyInfo(_PhysicalCurrentCountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PhysicalMaxCountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PhysicalRemainTimeProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PhysicalExtraGroupCountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PhysicalTotalTimeProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_FriendCountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PhysicalPeriodCutProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PhysicalCountPerGroupProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PhysicalExtraCountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_FriendLevel1CountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_FriendLevel2CountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_FriendLevel3CountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_FriendLevel4CountProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_IsSendLoadingProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_IsReceiveLoadingProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_SucceededLinkFacebookProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_SendFriendCollection, true, true, false, false));
			list.Add(new ViewModelPropertyInfo(_ReceiveFriendCollection, true, true, false, false));
		}
	}
}

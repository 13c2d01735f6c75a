/*
 * Declares the achievement screen's data: one collection of AchievementItemViewModel and two
 * command signals that take no argument. Bind must run first, because it creates the signals and
 * the collection that every other member dereferences. Read and Write carry the collection only
 * when the stream asks for deep serialization. FillCommands and FillProperties register the same
 * members by name.
 */
namespace RenleDor.AEX
{
	using uFrame.MVVM;
	using UniRx;
	using System.Collections.Generic;
	using uFrame.IOC;
	using uFrame.Kernel;
	public class AchievementScreenViewModelBase : MenuCommonScreenViewModel
	{
		private ModelCollection<AchievementItemViewModel> _AchievementCollection;
		
		private Signal<UpdateAchievementListCommand> _UpdateAchievementList;
		private Signal<LockFirstCompleteAchievementCmdCommand> _LockFirstCompleteAchievementCmd;
		
		public AchievementScreenViewModelBase(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
		
		public virtual ModelCollection<AchievementItemViewModel> AchievementCollection
		{
			get
			{
				return _AchievementCollection;
			}
			set
			{
				_AchievementCollection = value;
			}
		}

		public virtual Signal<UpdateAchievementListCommand> UpdateAchievementList
		{
			get
			{
				return _UpdateAchievementList;
			}
			set
			{
				_UpdateAchievementList = value;
			}
		}

		public virtual Signal<LockFirstCompleteAchievementCmdCommand> LockFirstCompleteAchievementCmd
		{
			get
			{
				return _LockFirstCompleteAchievementCmd;
			}
			set
			{
				_LockFirstCompleteAchievementCmd = value;
			}
		}
		
		/// <summary>
		/// The signals are assigned through their virtual setters, but the collection is written
		/// straight to its backing field, so an override of the AchievementCollection setter is not
		/// called here.
		/// </summary>
		public override void Bind()
		{
			base.Bind();
			UpdateAchievementList = new Signal<UpdateAchievementListCommand>(this);
			LockFirstCompleteAchievementCmd = new Signal<LockFirstCompleteAchievementCmdCommand>(this);
			_AchievementCollection = new ModelCollection<AchievementItemViewModel>(this, "AchievementCollection");
		}
		
		public virtual void ExecuteUpdateAchievementList()
		{
			UpdateAchievementList.OnNext(new UpdateAchievementListCommand());
		}
		
		public virtual void ExecuteLockFirstCompleteAchievementCmd()
		{
			LockFirstCompleteAchievementCmd.OnNext(new LockFirstCompleteAchievementCmdCommand());
		}
		
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);

			if (stream.DeepSerialize)
			{
				// Clear before AddRange makes a read replace the list instead of appending to it,
				// so reading twice does not duplicate items.
				var result = stream.DeserializeObjectArray<AchievementItemViewModel>("AchievementCollection");
				AchievementCollection.Clear();
				AchievementCollection.AddRange(result);
			}
		}
		
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);

			if (stream.DeepSerialize)
			{
				// This key must match the one Read uses, or a written list will not come back on
				// the next read.
				stream.SerializeArray("AchievementCollection", AchievementCollection);
			}
		}
		
		protected override void FillCommands (List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("UpdateAchievementList", UpdateAchievementList) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("LockFirstCompleteAchievementCmd", LockFirstCompleteAchievementCmd) { ParameterType = typeof(void) });
		}
		
		protected override void FillProperties (List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_AchievementCollection, true, true, false, false));
		}
	}
}

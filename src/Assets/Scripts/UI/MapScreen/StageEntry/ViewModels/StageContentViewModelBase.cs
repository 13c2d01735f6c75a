/*
 * Holds a stage number, a collection of level entry view models and two signals for loading and
 * updating the entries. Bind creates all four after the base Bind. Read and Write always move
 * StageNumber, but move the entry collection only when the stream's DeepSerialize is set. The Fill
 * methods register the collection with different flags from the scalar property.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;



namespace RenleDor.AEX
{
    public class StageContentViewModelBase : ViewModel 
    {
        private P<int> _StageNumberProperty;
        
        /// <summary>
        /// Read changes this collection's contents in place rather than replacing the object, so
        /// code holding this collection sees the new entries.
        /// </summary>
        private ModelCollection<LevelEntryViewModel> _LevelEntrys;
        private Signal<LoadStageLevelsCommand> _LoadStageLevels;

        private Signal<UpdateAllEntrysCommand> _UpdateAllEntrys;

				
        public StageContentViewModelBase(IEventAggregator aggregator) : base(aggregator){}
        
        public virtual P<int> StageNumberProperty
        {
            get { return _StageNumberProperty; }
            set { _StageNumberProperty = value;  }
        }
        
        public virtual int StageNumber
        {
            get { return StageNumberProperty.Value; }
            set { StageNumberProperty.Value = value; }
        }
        
        public virtual ModelCollection<LevelEntryViewModel> LevelEntrys
        {
            get { return _LevelEntrys; }
            set { _LevelEntrys = value;  }
        }
        
        public virtual Signal<LoadStageLevelsCommand> LoadStageLevels
        {
            get { return _LoadStageLevels; }
            set { _LoadStageLevels = value;  }
        }
        
        public virtual Signal<UpdateAllEntrysCommand> UpdateAllEntrys
        {
            get { return _UpdateAllEntrys; }
            set { _UpdateAllEntrys = value;  }
        }
        
        public override void Bind()
        {
            base.Bind();
            LoadStageLevels = new Signal<LoadStageLevelsCommand>(this);
            UpdateAllEntrys = new Signal<UpdateAllEntrysCommand>(this);
            _StageNumberProperty = new P<int>(this, "StageNumber");
            _LevelEntrys = new ModelCollection<LevelEntryViewModel>(this, "LevelEntrys");
        }
        
        /// <summary>
        /// Like ExecuteUpdateAllEntrys, this builds a new command with no fields set on each call;
        /// FillCommands lists both with a void parameter type.
        /// </summary>
        public virtual void ExecuteLoadStageLevels()
        {
            LoadStageLevels.OnNext(new LoadStageLevelsCommand() );
        }

        public virtual void ExecuteUpdateAllEntrys()
        {
            UpdateAllEntrys.OnNext(new UpdateAllEntrysCommand() );
        }

        public override void Read(ISerializerStream stream) 
        {
            base.Read(stream);
            StageNumber = stream.DeserializeInt("StageNumber");
            // Without DeepSerialize the existing entries are left as they are. With it, Clear runs
            // first so a repeated Read replaces rather than appends: reading 3 entries into a
            // collection of 5 leaves 3, not 8.
            if (stream.DeepSerialize)
            {
                LevelEntrys.Clear();
                LevelEntrys.AddRange(stream.DeserializeObjectArray<LevelEntryViewModel>("LevelEntrys"));
            }
        }

        public override void Write(ISerializerStream stream) 
        {
            base.Write(stream);
            stream.SerializeInt("StageNumber", StageNumber);
            // Mirrors the DeepSerialize gate in Read under the same "LevelEntrys" key, so both
            // sides agree on when entries are present.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<LevelEntryViewModel>("LevelEntrys", LevelEntrys);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("LoadStageLevels", LoadStageLevels){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("UpdateAllEntrys", UpdateAllEntrys){ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
			base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_StageNumberProperty,false,false,false,false));
            // Only the collection gets its first two flags set true; the scalar StageNumber is
            // registered with all four false.
            list.Add(new ViewModelPropertyInfo(_LevelEntrys,true,true,false,false));
        }
        
    }
}

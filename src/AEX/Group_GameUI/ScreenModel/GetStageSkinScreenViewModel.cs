/*
 * A view model that adds to MenuCommonScreenViewModel a serialized string, GetSkinId, two
 * no-argument commands and two injected services. Bind, after the base class's binding, creates
 * the signals and GetSkinIdProperty. Before it runs, GetSkinId, Read, Write and the Execute
 * methods fail on a null. IsUnLockStageSkin and UnLockStageId are not stored here: each get reads
 * dataService afresh, so injection must have been done first.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class GetStageSkinScreenViewModel : MenuCommonScreenViewModel {
        private P<string> _GetSkinIdProperty;
        
        private Signal<UseSkinCmdCommand> _UseSkinCmd;
        
        private Signal<ShowGetStageSkinScreenEffectCommand> _ShowGetStageSkinScreenEffect;

        public GetStageSkinScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// mapService and dataService are filled by the uFrame container through [Inject] and stay
        /// null until then.
        /// </summary>
        [Inject]
        public MapService mapService;

        [Inject]
        public DataService dataService;

        public System.Type BackStageType;

        /// <summary>
        /// 这次获得的皮肤是否来自新开启的关卡
        /// </summary>
        public virtual bool IsUnLockStageSkin {
            // True for any nonzero UnLockStageId, negative values included. For example, an index
            // of 0 gives false and an index of 5 gives true.
            get {
                return UnLockStageId != 0;
            }
        }

        public virtual int UnLockStageId {
            get {
                // Throws if dataService has not been injected.
                return dataService.UserCommonInfo.UnLockStageIndex;
            }
        }

        public virtual P<string> GetSkinIdProperty {
            get {
                return _GetSkinIdProperty;
            }
            set {
                _GetSkinIdProperty = value;
            }
        }

        /// <summary>
        /// Forwards to GetSkinIdProperty.Value, so it throws before Bind.
        /// </summary>
        public virtual string GetSkinId {
            get {
                return GetSkinIdProperty.Value;
            }
            set {
                GetSkinIdProperty.Value = value;
            }
        }

        public virtual Signal<UseSkinCmdCommand> UseSkinCmd {
            get {
                return _UseSkinCmd;
            }
            set {
                _UseSkinCmd = value;
            }
        }

        public virtual Signal<ShowGetStageSkinScreenEffectCommand> ShowGetStageSkinScreenEffect {
            get {
                return _ShowGetStageSkinScreenEffect;
            }
            set {
                _ShowGetStageSkinScreenEffect = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.UseSkinCmd = new Signal<UseSkinCmdCommand>(this);
            this.ShowGetStageSkinScreenEffect = new Signal<ShowGetStageSkinScreenEffectCommand>(this);
            // The field is assigned directly, so an override of GetSkinIdProperty's setter is not
            // called here.
            this._GetSkinIdProperty = new P<string>(this, "GetSkinId");
        }
        
        /// <summary>
        /// Each call sends a new empty command; ExecuteShowGetStageSkinScreenEffect works the same
        /// way.
        /// </summary>
        public virtual void ExecuteUseSkinCmd() {
            UseSkinCmd.OnNext(new UseSkinCmdCommand());
        }
        
        public virtual void ExecuteShowGetStageSkinScreenEffect() {
            ShowGetStageSkinScreenEffect.OnNext(new ShowGetStageSkinScreenEffectCommand());
        }

        /// <summary>
        /// The key "GetSkinId" must match Write's. Base data is read first, just as Write stores it
        /// first.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.GetSkinId = stream.DeserializeString("GetSkinId");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("GetSkinId", GetSkinId);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("UseSkinCmd", this.UseSkinCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("ShowGetStageSkinScreenEffect", this.ShowGetStageSkinScreenEffect) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Adds one entry after the base class's entries, with all four flags false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._GetSkinIdProperty, false, false, false, false));
        }
    }
}

/*
 * Carries a mechanism's origin status, skill type and three integer values A, B and C, each in a P
 * wrapper, plus a Mechanism_Init signal with no parameter. Bind creates the signal and every
 * wrapper, so it must come before any accessor, ExecuteMechanism_Init, Read or Write. Read and
 * Write store both enum values as ints and the three ints as they are, under the same keys the
 * wrappers are named with. FillCommands and FillProperties publish the signal and the wrappers to
 * the base class.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class GameMechanismViewModelBase : uFrame.MVVM.ViewModel {
        private P<MainObjectOriginStatus> _MainObjectOriginStatusProperty;
        
        private P<MainObjectSkillType> _MainObjectSkillTypeProperty;
        
        private P<int> _PropAProperty;
        
        private P<int> _PropBProperty;
        
        private P<int> _PropCProperty;
        
        /// <summary>
        /// Created in Bind; ExecuteMechanism_Init passes each new Mechanism_InitCommand into it.
        /// </summary>
        private Signal<Mechanism_InitCommand> _Mechanism_Init;

        public GameMechanismViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<MainObjectOriginStatus> MainObjectOriginStatusProperty {
            get {
                return _MainObjectOriginStatusProperty;
            }
            set {
                _MainObjectOriginStatusProperty = value;
            }
        }

        public virtual P<MainObjectSkillType> MainObjectSkillTypeProperty {
            get {
                return _MainObjectSkillTypeProperty;
            }
            set {
                _MainObjectSkillTypeProperty = value;
            }
        }

        public virtual P<int> PropAProperty {
            get {
                return _PropAProperty;
            }
            set {
                _PropAProperty = value;
            }
        }

        public virtual P<int> PropBProperty {
            get {
                return _PropBProperty;
            }
            set {
                _PropBProperty = value;
            }
        }

        public virtual P<int> PropCProperty {
            get {
                return _PropCProperty;
            }
            set {
                _PropCProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes through the wrapper's Value, so it needs the wrapper that Bind creates.
        /// </summary>
        public virtual MainObjectOriginStatus MainObjectOriginStatus {
            get {
                return MainObjectOriginStatusProperty.Value;
            }
            set {
                MainObjectOriginStatusProperty.Value = value;
            }
        }

        public virtual MainObjectSkillType MainObjectSkillType {
            get {
                return MainObjectSkillTypeProperty.Value;
            }
            set {
                MainObjectSkillTypeProperty.Value = value;
            }
        }

        public virtual int PropA {
            get {
                return PropAProperty.Value;
            }
            set {
                PropAProperty.Value = value;
            }
        }

        public virtual int PropB {
            get {
                return PropBProperty.Value;
            }
            set {
                PropBProperty.Value = value;
            }
        }

        public virtual int PropC {
            get {
                return PropCProperty.Value;
            }
            set {
                PropCProperty.Value = value;
            }
        }

        public virtual Signal<Mechanism_InitCommand> Mechanism_Init {
            get {
                return _Mechanism_Init;
            }
            set {
                _Mechanism_Init = value;
            }
        }

        /// <summary>
        /// Base binding runs first. Then the signal and the five wrappers are created, each wrapper
        /// named with the key that Read and Write use.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.Mechanism_Init = new Signal<Mechanism_InitCommand>(this);
            this._MainObjectOriginStatusProperty = new P<MainObjectOriginStatus>(this, "MainObjectOriginStatus");
            this._MainObjectSkillTypeProperty = new P<MainObjectSkillType>(this, "MainObjectSkillType");
            this._PropAProperty = new P<int>(this, "PropA");
            this._PropBProperty = new P<int>(this, "PropB");
            this._PropCProperty = new P<int>(this, "PropC");
        }
        
        /// <summary>
        /// Passes a fresh command to the signal's OnNext on every call. It throws if Bind has not
        /// yet created the signal.
        /// </summary>
        public virtual void ExecuteMechanism_Init() {
            Mechanism_Init.OnNext(new Mechanism_InitCommand());
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Enums are stored as ints, and the cast back accepts any int: a stored 7 yields an
            // enum value of 7 even if no member has that number.
            this.MainObjectOriginStatus = (MainObjectOriginStatus)stream.DeserializeInt("MainObjectOriginStatus");
            this.MainObjectSkillType = (MainObjectSkillType)stream.DeserializeInt("MainObjectSkillType");
            this.PropA = stream.DeserializeInt("PropA");
            this.PropB = stream.DeserializeInt("PropB");
            this.PropC = stream.DeserializeInt("PropC");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Writes in the same key order Read uses, with each enum cast to int.
            stream.SerializeInt("MainObjectOriginStatus", (int)MainObjectOriginStatus);
            stream.SerializeInt("MainObjectSkillType", (int)MainObjectSkillType);
            stream.SerializeInt("PropA", PropA);
            stream.SerializeInt("PropB", PropB);
            stream.SerializeInt("PropC", PropC);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // The command is listed under the signal's own name with typeof(void) as its parameter
            // type, matching ExecuteMechanism_Init, which takes no argument.
            list.Add(new ViewModelCommandInfo("Mechanism_Init", this.Mechanism_Init) {
                    ParameterType = typeof(void)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Lists the five wrappers in declaration order with every flag false, the enum-typed
            // ones included.
            list.Add(new ViewModelPropertyInfo(this._MainObjectOriginStatusProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MainObjectSkillTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PropAProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PropBProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PropCProperty, false, false, false, false));
        }
    }
}

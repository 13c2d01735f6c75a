/*
 * Payload types for the events that GameService handles. The four Request command bases and the
 * Giveup and Cancel bases carry no data. BuyStep_ResumeBase carries ExtraStep, which the resume
 * handler adds to the game's step counters. SetPropsWhenStartGameBase carries three integers and a
 * skill type, which the handler copies into GameService fields. The concrete BuyStep_Cancel,
 * BuyStep_Giveup and BuyStep_Resume classes add nothing. GameServiceBase subscribes to these
 * concrete types, not to their bases.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.IOC;
    using System;
    using System.Xml.Serialization;
    using UnityEngine;
    using UniRx;
    
    
    public class RequestPauseGameCommandBase {
        
        public RequestPauseGameCommandBase() {
        }
    }
    
    public class RequestResumeGameCommandBase {
        
        public RequestResumeGameCommandBase() {
        }
    }
    
    public class RequestEndGameCommandBase {
        
        public RequestEndGameCommandBase() {
        }
    }
    
    public class RequestPlaybackStartCommandBase {
        
        public RequestPlaybackStartCommandBase() {
        }
    }
    
    public class BuyStep_ResumeBase {
        
        private Int32 _ExtraStep;
        
        public BuyStep_ResumeBase() {
        }
        
        /// <summary>
        /// Defaults to 0 when never set, and the resume handler then adds nothing to either step
        /// counter.
        /// </summary>
        public Int32 ExtraStep {
            get {
                return this._ExtraStep;
            }
            set {
                this._ExtraStep = value;
            }
        }
    }
    
    public class BuyStep_GiveupBase {
        
        public BuyStep_GiveupBase() {
        }
    }
    
    public class BuyStep_CancelBase {
        
        public BuyStep_CancelBase() {
        }
    }
    
    /// <summary>
    /// Every field left unset arrives in GameService as 0, or as the default enum value for
    /// SkillType.
    /// </summary>
    public class SetPropsWhenStartGameBase {
        
        private Int32 _PropA;
        
        private Int32 _PropB;
        
        private Int32 _PropC;
        
        private MainObjectSkillType _SkillType;
        
        public SetPropsWhenStartGameBase() {
        }
        
        public Int32 PropA {
            get {
                return this._PropA;
            }
            set {
                this._PropA = value;
            }
        }
        
        public Int32 PropB {
            get {
                return this._PropB;
            }
            set {
                this._PropB = value;
            }
        }
        
        public Int32 PropC {
            get {
                return this._PropC;
            }
            set {
                this._PropC = value;
            }
        }
        
        public MainObjectSkillType SkillType {
            get {
                return this._SkillType;
            }
            set {
                this._SkillType = value;
            }
        }
    }
    
    /// <summary>
    /// These derived types are what OnEvent subscribes to and what the handlers receive, so an
    /// event must be raised as BuyStep_Cancel rather than as its base.
    /// </summary>
    public class BuyStep_Cancel : BuyStep_CancelBase {
        
        public BuyStep_Cancel() {
        }
    }
    
    public class BuyStep_Giveup : BuyStep_GiveupBase {
        
        public BuyStep_Giveup() {
        }
    }
    
    public class BuyStep_Resume : BuyStep_ResumeBase {
        
        public BuyStep_Resume() {
        }
    }
}

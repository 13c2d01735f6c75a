/*
 * Holds the state and command channels of a view model in the uFrame MVVM pattern: two values,
 * raw_playfabids and force_is_new_day, and thirteen command signals. Nothing here is usable until
 * Bind runs, because Bind creates every signal and both property objects; before that their fields
 * are null. A command reaches its signal either through an Execute overload or directly on the
 * signal property, and each path ends in OnNext on the matching signal. FillCommands and
 * FillProperties describe these members to the framework, and Read and Write persist only
 * force_is_new_day.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.MVVM;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.Serialization;
using RenleDor.AEX;

namespace RenleDor.AEX {
    /// <summary>
    /// This class represents the view model for FriendRoot
    /// </summary>
    public class FriendRootViewModelBase : ViewModel
    {


        /// <summary>
        /// Backing object for raw_playfabids; null until Bind builds it under the name
        /// "raw_playfabids", and neither Read nor Write touches it.
        /// </summary>
        private P<string> _raw_playfabidsProperty;

        /// <summary>
        /// Backing object for force_is_new_day; Bind creates it under the name "force_is_new_day",
        /// the same key Read and Write use in the stream.
        /// </summary>
        private P<bool> _force_is_new_dayProperty;

        /// <summary>
        /// Backing fields for the command signals; each stays null until Bind assigns it, so an
        /// Execute call made earlier throws NullReferenceException.
        /// </summary>
        private Signal<SendLifesCommand> _SendLifes;
        
        private Signal<ReceiveLifesCommand> _ReceiveLifes;
        
        private Signal<GetFriendsCanBeSendCommand> _GetFriendsCanBeSend;
        
        private Signal<GetFriendsLifeGotFromCommand> _GetFriendsLifeGotFrom;
        
        private Signal<Friend_OnSendLifesFailedCommand> _Friend_OnSendLifesFailed;
        
        private Signal<Friend_OnSendLifesSucceedCommand> _Friend_OnSendLifesSucceed;
        
        private Signal<Friend_OnStartActiveRequestCommand> _Friend_OnStartActiveRequest;
        
        private Signal<Friend_OnEndActiveRequestCommand> _Friend_OnEndActiveRequest;
        
        private Signal<OpenFriendSystemCommand> _OpenFriendSystem;
        
        private Signal<CloseFriendSystemCommand> _CloseFriendSystem;
        
        private Signal<Friend_LogFriendDataCommand> _Friend_LogFriendData;
        
        private Signal<Friend_OnReceiveLifesSucceedCommand> _Friend_OnReceiveLifesSucceed;
        
        private Signal<Friend_OnReceiveLifesFailedCommand> _Friend_OnReceiveLifesFailed;

        /// <summary>
        /// Only passes the event aggregator to ViewModel; no signal or property object is created
        /// here, that is left to Bind.
        /// </summary>
        public FriendRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Virtual and read by the raw_playfabids accessor, so an override changes where that value
        /// goes; Bind and FillProperties still use the field, not this property.
        /// </summary>
        public virtual P<string> raw_playfabidsProperty
        {
            get
            {
                return _raw_playfabidsProperty;
            }
            set
            {
                _raw_playfabidsProperty = value;
            }
        }

        /// <summary>
        /// Also virtual; the force_is_new_day accessor goes through it, while Bind and
        /// FillProperties assign and read the backing field directly.
        /// </summary>
        public virtual P<bool> force_is_new_dayProperty
        {
            get
            {
                return _force_is_new_dayProperty;
            }
            set
            {
                _force_is_new_dayProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes raw_playfabidsProperty.Value, so it throws NullReferenceException if
        /// used before Bind has created the object.
        /// </summary>
        public virtual string raw_playfabids
        {
            get
            {
                return raw_playfabidsProperty.Value;
            }
            set
            {
                raw_playfabidsProperty.Value = value;
            }
        }

        /// <summary>
        /// Same pattern as raw_playfabids; both Read here and InitializeViewModel in the view set
        /// it, so both need Bind to have run first.
        /// </summary>
        public virtual bool force_is_new_day
        {
            get
            {
                return force_is_new_dayProperty.Value;
            }
            set
            {
                force_is_new_dayProperty.Value = value;
            }
        }

        /// <summary>
        /// The signal properties are settable and Bind assigns through these setters, so a subclass
        /// overriding one sees each new instance Bind creates.
        /// </summary>
        public virtual Signal<SendLifesCommand> SendLifes
        {
            get
            {
                return _SendLifes;
            }
            set
            {
                _SendLifes = value;
            }
        }

        public virtual Signal<ReceiveLifesCommand> ReceiveLifes
        {
            get
            {
                return _ReceiveLifes;
            }
            set
            {
                _ReceiveLifes = value;
            }
        }

        public virtual Signal<GetFriendsCanBeSendCommand> GetFriendsCanBeSend
        {
            get
            {
                return _GetFriendsCanBeSend;
            }
            set
            {
                _GetFriendsCanBeSend = value;
            }
        }

        public virtual Signal<GetFriendsLifeGotFromCommand> GetFriendsLifeGotFrom
        {
            get
            {
                return _GetFriendsLifeGotFrom;
            }
            set
            {
                _GetFriendsLifeGotFrom = value;
            }
        }

        public virtual Signal<Friend_OnSendLifesFailedCommand> Friend_OnSendLifesFailed
        {
            get
            {
                return _Friend_OnSendLifesFailed;
            }
            set
            {
                _Friend_OnSendLifesFailed = value;
            }
        }

        public virtual Signal<Friend_OnSendLifesSucceedCommand> Friend_OnSendLifesSucceed
        {
            get
            {
                return _Friend_OnSendLifesSucceed;
            }
            set
            {
                _Friend_OnSendLifesSucceed = value;
            }
        }

        public virtual Signal<Friend_OnStartActiveRequestCommand> Friend_OnStartActiveRequest
        {
            get
            {
                return _Friend_OnStartActiveRequest;
            }
            set
            {
                _Friend_OnStartActiveRequest = value;
            }
        }

        public virtual Signal<Friend_OnEndActiveRequestCommand> Friend_OnEndActiveRequest
        {
            get
            {
                return _Friend_OnEndActiveRequest;
            }
            set
            {
                _Friend_OnEndActiveRequest = value;
            }
        }

        public virtual Signal<OpenFriendSystemCommand> OpenFriendSystem
        {
            get
            {
                return _OpenFriendSystem;
            }
            set
            {
                _OpenFriendSystem = value;
            }
        }

        public virtual Signal<CloseFriendSystemCommand> CloseFriendSystem
        {
            get
            {
                return _CloseFriendSystem;
            }
            set
            {
                _CloseFriendSystem = value;
            }
        }

        public virtual Signal<Friend_LogFriendDataCommand> Friend_LogFriendData
        {
            get
            {
                return _Friend_LogFriendData;
            }
            set
            {
                _Friend_LogFriendData = value;
            }
        }

        public virtual Signal<Friend_OnReceiveLifesSucceedCommand> Friend_OnReceiveLifesSucceed
        {
            get
            {
                return _Friend_OnReceiveLifesSucceed;
            }
            set
            {
                _Friend_OnReceiveLifesSucceed = value;
            }
        }

        public virtual Signal<Friend_OnReceiveLifesFailedCommand> Friend_OnReceiveLifesFailed
        {
            get
            {
                return _Friend_OnReceiveLifesFailed;
            }
            set
            {
                _Friend_OnReceiveLifesFailed = value;
            }
        }

        /// <summary>
        /// Creates every signal and property object after base.Bind; calling it again replaces them
        /// with fresh instances, so references taken to the earlier ones no longer receive calls
        /// made through Execute or the view.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Each signal is constructed with this view model as its argument.
            SendLifes = new Signal<SendLifesCommand>(this);
            ReceiveLifes = new Signal<ReceiveLifesCommand>(this);
            GetFriendsCanBeSend = new Signal<GetFriendsCanBeSendCommand>(this);
            GetFriendsLifeGotFrom = new Signal<GetFriendsLifeGotFromCommand>(this);
            Friend_OnSendLifesFailed = new Signal<Friend_OnSendLifesFailedCommand>(this);
            Friend_OnSendLifesSucceed = new Signal<Friend_OnSendLifesSucceedCommand>(this);
            Friend_OnStartActiveRequest = new Signal<Friend_OnStartActiveRequestCommand>(this);
            Friend_OnEndActiveRequest = new Signal<Friend_OnEndActiveRequestCommand>(this);
            OpenFriendSystem = new Signal<OpenFriendSystemCommand>(this);
            CloseFriendSystem = new Signal<CloseFriendSystemCommand>(this);
            Friend_LogFriendData = new Signal<Friend_LogFriendDataCommand>(this);
            Friend_OnReceiveLifesSucceed = new Signal<Friend_OnReceiveLifesSucceedCommand>(this);
            Friend_OnReceiveLifesFailed = new Signal<Friend_OnReceiveLifesFailedCommand>(this);
            // The two property objects go straight into the fields, bypassing the virtual property
            // setters, unlike the signals above.
            this._raw_playfabidsProperty = new P<string>(this, "raw_playfabids");
            this._force_is_new_dayProperty = new P<bool>(this, "force_is_new_day");
        }

        /// <summary>
        /// Forwards the argument to OnNext of the matching signal; the overload is picked at
        /// compile time from the argument's declared type, so Execute(new SendLifesCommand())
        /// reaches SendLifes.
        /// </summary>
        public virtual void Execute(SendLifesCommand argument)
        {
            SendLifes.OnNext(argument);
        }
        
        public virtual void Execute(ReceiveLifesCommand argument)
        {
            ReceiveLifes.OnNext(argument);
        }
        
        public virtual void Execute(GetFriendsCanBeSendCommand argument)
        {
            GetFriendsCanBeSend.OnNext(argument);
        }
        
        public virtual void Execute(GetFriendsLifeGotFromCommand argument)
        {
            GetFriendsLifeGotFrom.OnNext(argument);
        }
        
        public virtual void Execute(Friend_OnSendLifesFailedCommand argument)
        {
            Friend_OnSendLifesFailed.OnNext(argument);
        }
        
        public virtual void Execute(Friend_OnSendLifesSucceedCommand argument)
        {
            Friend_OnSendLifesSucceed.OnNext(argument);
        }
        
        public virtual void Execute(Friend_OnStartActiveRequestCommand argument)
        {
            Friend_OnStartActiveRequest.OnNext(argument);
        }
        
        public virtual void Execute(Friend_OnEndActiveRequestCommand argument)
        {
            Friend_OnEndActiveRequest.OnNext(argument);
        }
        
        public virtual void Execute(OpenFriendSystemCommand argument)
        {
            OpenFriendSystem.OnNext(argument);
        }
        
        public virtual void Execute(CloseFriendSystemCommand argument)
        {
            CloseFriendSystem.OnNext(argument);
        }
        
        public virtual void Execute(Friend_LogFriendDataCommand argument)
        {
            Friend_LogFriendData.OnNext(argument);
        }
        
        public virtual void Execute(Friend_OnReceiveLifesSucceedCommand argument)
        {
            Friend_OnReceiveLifesSucceed.OnNext(argument);
        }
        
        /// <summary>
        /// Last overload; adding a command means a new field, property, Bind line, Execute overload
        /// and FillCommands entry here, plus an Execute method in the view.
        /// </summary>
        public virtual void Execute(Friend_OnReceiveLifesFailedCommand argument)
        {
            Friend_OnReceiveLifesFailed.OnNext(argument);
        }

        /// <summary>
        /// Restores state after base.Read; only force_is_new_day is read, so raw_playfabids is not
        /// set by this override.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The key must match the one Write uses, and the setter writes into the property
            // object, so Bind has to precede Read.
            this.force_is_new_day = stream.DeserializeBool("force_is_new_day");
        }

        /// <summary>
        /// Mirrors Read: base state first, then force_is_new_day under the same key, so the two
        /// stay in the same order.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("force_is_new_day", this.force_is_new_day);
        }

        /// <summary>
        /// Registers each signal with a string name and its command type; the names are separate
        /// literals, so renaming a signal property does not rename its entry here.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // Base entries come first, and these thirteen follow whatever the base added; each
            // entry holds the signal present now, so Bind must already have run.
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SendLifes", this.SendLifes) {ParameterType = typeof(SendLifesCommand)});
            list.Add(new ViewModelCommandInfo("ReceiveLifes", this.ReceiveLifes) {ParameterType = typeof(ReceiveLifesCommand)});
            list.Add(new ViewModelCommandInfo("GetFriendsCanBeSend", this.GetFriendsCanBeSend) {ParameterType = typeof(GetFriendsCanBeSendCommand)});
            list.Add(new ViewModelCommandInfo("GetFriendsLifeGotFrom", this.GetFriendsLifeGotFrom) {ParameterType = typeof(GetFriendsLifeGotFromCommand)});
            list.Add(new ViewModelCommandInfo("Friend_OnSendLifesFailed", this.Friend_OnSendLifesFailed) {ParameterType = typeof(Friend_OnSendLifesFailedCommand)});
            list.Add(new ViewModelCommandInfo("Friend_OnSendLifesSucceed", this.Friend_OnSendLifesSucceed) {ParameterType = typeof(Friend_OnSendLifesSucceedCommand)});
            list.Add(new ViewModelCommandInfo("Friend_OnStartActiveRequest", this.Friend_OnStartActiveRequest) {ParameterType = typeof(Friend_OnStartActiveRequestCommand)});
            list.Add(new ViewModelCommandInfo("Friend_OnEndActiveRequest", this.Friend_OnEndActiveRequest) {ParameterType = typeof(Friend_OnEndActiveRequestCommand)});
            list.Add(new ViewModelCommandInfo("OpenFriendSystem", this.OpenFriendSystem) {ParameterType = typeof(OpenFriendSystemCommand)});
            list.Add(new ViewModelCommandInfo("CloseFriendSystem", this.CloseFriendSystem) {ParameterType = typeof(CloseFriendSystemCommand)});
            list.Add(new ViewModelCommandInfo("Friend_LogFriendData", this.Friend_LogFriendData) {ParameterType = typeof(Friend_LogFriendDataCommand)});
            list.Add(new ViewModelCommandInfo("Friend_OnReceiveLifesSucceed", this.Friend_OnReceiveLifesSucceed) {ParameterType = typeof(Friend_OnReceiveLifesSucceedCommand)});
            list.Add(new ViewModelCommandInfo("Friend_OnReceiveLifesFailed", this.Friend_OnReceiveLifesFailed) {ParameterType = typeof(Friend_OnReceiveLifesFailedCommand)});
        }

        /// <summary>
        /// Registers the two property objects from their fields, raw_playfabids first; both entries
        /// pass the same four false flags.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._raw_playfabidsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._force_is_new_dayProperty, false, false, false, false));
        }
    }
}

/*
 * A view model for one task entry that extends TaskItemViewModel with two strings, two flags and
 * five no-argument commands. Bind, after the base class's binding, creates every signal and the
 * backing fields of the four properties. Before it runs, every property getter and setter, each
 * Execute method, Read and Write fail on a null. Each Execute method passes a fresh command to its
 * signal's OnNext; what answers the command lies outside this class. TaskInfoView binds its
 * DescribeText and ValueText to DescribeTextShowProperty and ValueTextShowProperty, so the strings
 * set here are what the main screen's three task entries show.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class TaskInfoViewModel : TaskItemViewModel {
        /// <summary>
        /// Backing fields for the four properties; they stay null until Bind assigns them directly.
        /// </summary>
        private P<string> _DescribeTextShowProperty;
        
        private P<string> _ValueTextShowProperty;
        
        private P<bool> _IsAnchorTaskProperty;
        
        private P<bool> _IsCompleteProperty;
        
        /// <summary>
        /// Backing fields for the five signals, set through the virtual property setters in Bind.
        /// </summary>
        private Signal<StartAnchorTaskCmdCommand> _StartAnchorTaskCmd;
        
        private Signal<RefreshDecribeCmdCommand> _RefreshDecribeCmd;
        
        private Signal<RefreshValueTextCmdCommand> _RefreshValueTextCmd;
        
        private Signal<RefreshIsCompleteCommand> _RefreshIsComplete;
        
        private Signal<InitTaskInfoCmdCommand> _InitTaskInfoCmd;

        public TaskInfoViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Exposed so TaskInfoView can bind to it; the plain DescribeTextShow below reads and
        /// writes its Value.
        /// </summary>
        public virtual P<string> DescribeTextShowProperty {
            get {
                return _DescribeTextShowProperty;
            }
            set {
                _DescribeTextShowProperty = value;
            }
        }

        public virtual P<string> ValueTextShowProperty {
            get {
                return _ValueTextShowProperty;
            }
            set {
                _ValueTextShowProperty = value;
            }
        }

        public virtual P<bool> IsAnchorTaskProperty {
            get {
                return _IsAnchorTaskProperty;
            }
            set {
                _IsAnchorTaskProperty = value;
            }
        }

        public virtual P<bool> IsCompleteProperty {
            get {
                return _IsCompleteProperty;
            }
            set {
                _IsCompleteProperty = value;
            }
        }

        /// <summary>
        /// Forwards to DescribeTextShowProperty.Value, so it throws before Bind while the property
        /// is still null.
        /// </summary>
        public virtual string DescribeTextShow {
            get {
                return DescribeTextShowProperty.Value;
            }
            set {
                DescribeTextShowProperty.Value = value;
            }
        }

        public virtual string ValueTextShow {
            get {
                return ValueTextShowProperty.Value;
            }
            set {
                ValueTextShowProperty.Value = value;
            }
        }

        /// <summary>
        /// IsAnchorTask and IsComplete forward to their properties' Value in the same way.
        /// </summary>
        public virtual bool IsAnchorTask {
            get {
                return IsAnchorTaskProperty.Value;
            }
            set {
                IsAnchorTaskProperty.Value = value;
            }
        }

        public virtual bool IsComplete {
            get {
                return IsCompleteProperty.Value;
            }
            set {
                IsCompleteProperty.Value = value;
            }
        }

        /// <summary>
        /// Returns null before Bind, so ExecuteStartAnchorTaskCmd throws if called then.
        /// </summary>
        public virtual Signal<StartAnchorTaskCmdCommand> StartAnchorTaskCmd {
            get {
                return _StartAnchorTaskCmd;
            }
            set {
                _StartAnchorTaskCmd = value;
            }
        }

        public virtual Signal<RefreshDecribeCmdCommand> RefreshDecribeCmd {
            get {
                return _RefreshDecribeCmd;
            }
            set {
                _RefreshDecribeCmd = value;
            }
        }

        public virtual Signal<RefreshValueTextCmdCommand> RefreshValueTextCmd {
            get {
                return _RefreshValueTextCmd;
            }
            set {
                _RefreshValueTextCmd = value;
            }
        }

        public virtual Signal<RefreshIsCompleteCommand> RefreshIsComplete {
            get {
                return _RefreshIsComplete;
            }
            set {
                _RefreshIsComplete = value;
            }
        }

        public virtual Signal<InitTaskInfoCmdCommand> InitTaskInfoCmd {
            get {
                return _InitTaskInfoCmd;
            }
            set {
                _InitTaskInfoCmd = value;
            }
        }

        /// <summary>
        /// base.Bind runs first, so TaskItemViewModel's own setup is in place before this class's
        /// signals and properties are added.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.StartAnchorTaskCmd = new Signal<StartAnchorTaskCmdCommand>(this);
            this.RefreshDecribeCmd = new Signal<RefreshDecribeCmdCommand>(this);
            this.RefreshValueTextCmd = new Signal<RefreshValueTextCmdCommand>(this);
            this.RefreshIsComplete = new Signal<RefreshIsCompleteCommand>(this);
            this.InitTaskInfoCmd = new Signal<InitTaskInfoCmdCommand>(this);
            // The property fields are assigned directly, so an override of a setter such as
            // DescribeTextShowProperty's is not called here, unlike the signal setters above. Each
            // name string repeats the matching plain property's name.
            this._DescribeTextShowProperty = new P<string>(this, "DescribeTextShow");
            this._ValueTextShowProperty = new P<string>(this, "ValueTextShow");
            this._IsAnchorTaskProperty = new P<bool>(this, "IsAnchorTask");
            this._IsCompleteProperty = new P<bool>(this, "IsComplete");
        }
        
        /// <summary>
        /// Each Execute method builds a new, empty command on every call, so two calls send two
        /// separate objects.
        /// </summary>
        public virtual void ExecuteStartAnchorTaskCmd() {
            StartAnchorTaskCmd.OnNext(new StartAnchorTaskCmdCommand());
        }
        
        public virtual void ExecuteRefreshDecribeCmd() {
            RefreshDecribeCmd.OnNext(new RefreshDecribeCmdCommand());
        }
        
        public virtual void ExecuteRefreshValueTextCmd() {
            RefreshValueTextCmd.OnNext(new RefreshValueTextCmdCommand());
        }
        
        public virtual void ExecuteRefreshIsComplete() {
            RefreshIsComplete.OnNext(new RefreshIsCompleteCommand());
        }
        
        public virtual void ExecuteInitTaskInfoCmd() {
            InitTaskInfoCmd.OnNext(new InitTaskInfoCmdCommand());
        }

        /// <summary>
        /// Reads the base class's data first, then the four values by key, in the same order Write
        /// stores them.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Each key here must equal the one Write uses for the same value.
            this.DescribeTextShow = stream.DeserializeString("DescribeTextShow");
            this.ValueTextShow = stream.DeserializeString("ValueTextShow");
            this.IsAnchorTask = stream.DeserializeBool("IsAnchorTask");
            this.IsComplete = stream.DeserializeBool("IsComplete");
        }
        
        /// <summary>
        /// Writes the base data first, then DescribeTextShow, ValueTextShow, IsAnchorTask and
        /// IsComplete, each under its own name as the key.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("DescribeTextShow", DescribeTextShow);
            stream.SerializeString("ValueTextShow", ValueTextShow);
            stream.SerializeBool("IsAnchorTask", IsAnchorTask);
            stream.SerializeBool("IsComplete", IsComplete);
        }

        /// <summary>
        /// Lists the five commands by name after the base class's commands; none takes a parameter,
        /// which is shown as typeof(void).
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("StartAnchorTaskCmd", this.StartAnchorTaskCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("RefreshDecribeCmd", this.RefreshDecribeCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("RefreshValueTextCmd", this.RefreshValueTextCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("RefreshIsComplete", this.RefreshIsComplete) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("InitTaskInfoCmd", this.InitTaskInfoCmd) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Appends the four properties, in declaration order, after the base class's entries, each
        /// with all four flags false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._DescribeTextShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ValueTextShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsAnchorTaskProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsCompleteProperty, false, false, false, false));
        }
    }
}

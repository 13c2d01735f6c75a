/*
 * A view model that adds two string reactive properties and three no-argument commands to
 * MenuCommonScreenViewModel. The reactive properties are created with the object. The three
 * signals exist only after Bind, which runs the base class's binding first. Each Execute method
 * creates a new command and passes it to its signal's OnNext, so calling one before Bind fails on
 * the null signal. FillCommands lists the three signals by name, after the base class's commands,
 * in the order Bind creates them. No Read, Write or FillProperties override appears, so the two
 * strings are neither serialized nor listed by this class.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX {
    public class FreeDiamondGetScreenViewModel : MenuCommonScreenViewModel {
        private Signal<OnlyGetFreeDiamondCmdCommand> _OnlyGetFreeDiamondCmd;
        
        private Signal<GetDoubleDiamondCmdCommand> _GetDoubleDiamondCmd;
        
        private Signal<OpenAndInitCmdCommand> _OpenAndInitCmd;

        /// <summary>
        /// Created at construction, so views may read FreeDescribe and DoubleDescribe before Bind.
        /// </summary>
        public UniRx.ReactiveProperty<string> FreeDescribe = new UniRx.ReactiveProperty<string>();

        public UniRx.ReactiveProperty<string> DoubleDescribe = new UniRx.ReactiveProperty<string>();

        public FreeDiamondGetScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual Signal<OnlyGetFreeDiamondCmdCommand> OnlyGetFreeDiamondCmd {
            get {
                return _OnlyGetFreeDiamondCmd;
            }
            set {
                _OnlyGetFreeDiamondCmd = value;
            }
        }

        public virtual Signal<GetDoubleDiamondCmdCommand> GetDoubleDiamondCmd {
            get {
                return _GetDoubleDiamondCmd;
            }
            set {
                _GetDoubleDiamondCmd = value;
            }
        }

        public virtual Signal<OpenAndInitCmdCommand> OpenAndInitCmd {
            get {
                return _OpenAndInitCmd;
            }
            set {
                _OpenAndInitCmd = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.OnlyGetFreeDiamondCmd = new Signal<OnlyGetFreeDiamondCmdCommand>(this);
            this.GetDoubleDiamondCmd = new Signal<GetDoubleDiamondCmdCommand>(this);
            this.OpenAndInitCmd = new Signal<OpenAndInitCmdCommand>(this);
        }
        
        /// <summary>
        /// Throws before Bind, while OnlyGetFreeDiamondCmd is still null; the other two Execute
        /// methods behave the same way.
        /// </summary>
        public virtual void ExecuteOnlyGetFreeDiamondCmd() {
            OnlyGetFreeDiamondCmd.OnNext(new OnlyGetFreeDiamondCmdCommand());
        }
        
        public virtual void ExecuteGetDoubleDiamondCmd() {
            GetDoubleDiamondCmd.OnNext(new GetDoubleDiamondCmdCommand());
        }
        
        public virtual void ExecuteOpenAndInitCmd() {
            OpenAndInitCmd.OnNext(new OpenAndInitCmdCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("OnlyGetFreeDiamondCmd", this.OnlyGetFreeDiamondCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("GetDoubleDiamondCmd", this.GetDoubleDiamondCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("OpenAndInitCmd", this.OpenAndInitCmd) {
                    ParameterType = typeof(void)
                });
        }
    }
}

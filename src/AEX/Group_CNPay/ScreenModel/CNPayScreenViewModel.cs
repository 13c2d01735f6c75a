/*
 * A view model that adds to MenuCommonScreenViewModel two string reactive properties and two
 * commands, one of which carries a PayPlatform. Bind creates the signals after the base class's
 * binding, so it must run before either Execute method. Each Execute method wraps its argument in
 * a new command object and passes it to the matching signal's OnNext. FillCommands lists both
 * signals by name after the base class's commands and marks CNPayCmd's parameter type as
 * PayPlatform.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX {
    public class CNPayScreenViewModel : MenuCommonScreenViewModel {
        /// <summary>
        /// Null until Bind assigns it; the same holds for _CancelPayCmd.
        /// </summary>
        private Signal<CNPayCmdCommand> _CNPayCmd;
        
        private Signal<CancelPayCmdCommand> _CancelPayCmd;

        /// <summary>
        /// Describe and Price are created with the object, so unlike the signals they exist before
        /// Bind.
        /// </summary>
        public UniRx.ReactiveProperty<string> Describe = new UniRx.ReactiveProperty<string>();

        public UniRx.ReactiveProperty<string> Price = new UniRx.ReactiveProperty<string>();

        public CNPayScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual Signal<CNPayCmdCommand> CNPayCmd {
            get {
                return _CNPayCmd;
            }
            set {
                _CNPayCmd = value;
            }
        }

        public virtual Signal<CancelPayCmdCommand> CancelPayCmd {
            get {
                return _CancelPayCmd;
            }
            set {
                _CancelPayCmd = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.CNPayCmd = new Signal<CNPayCmdCommand>(this);
            this.CancelPayCmd = new Signal<CancelPayCmdCommand>(this);
        }
        
        public virtual void ExecuteCNPayCmd(PayPlatform argument) {
            CNPayCmd.OnNext(new CNPayCmdCommand() { Argument = argument });
        }
        
        public virtual void ExecuteCancelPayCmd() {
            CancelPayCmd.OnNext(new CancelPayCmdCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("CNPayCmd", this.CNPayCmd) {
                    ParameterType = typeof(PayPlatform)
                });
            list.Add(new ViewModelCommandInfo("CancelPayCmd", this.CancelPayCmd) {
                    ParameterType = typeof(void)
                });
        }
    }
}

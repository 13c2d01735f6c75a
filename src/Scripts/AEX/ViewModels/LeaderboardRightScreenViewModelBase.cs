/*
 * Adds a single argument-free command signal, ClickScoreToLockSelf, to the shared menu-screen view
 * model. Bind creates the signal, ExecuteClickScoreToLockSelf publishes a new command object
 * through it, and FillCommands registers it under the same name. There is no state of its own to
 * serialize, so Read, Write and FillProperties only defer to the base.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;


namespace RenleDor.AEX {
    public class LeaderboardRightScreenViewModelBase : MenuCommonScreenViewModel {
        private Signal<ClickScoreToLockSelfCommand> _ClickScoreToLockSelf;
        
        public LeaderboardRightScreenViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual Signal<ClickScoreToLockSelfCommand> ClickScoreToLockSelf {
            get {
                return _ClickScoreToLockSelf;
            }
            set {
                _ClickScoreToLockSelf = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // The signal goes through the virtual setter, so an override of ClickScoreToLockSelf
            // sees this assignment.
            ClickScoreToLockSelf = new Signal<ClickScoreToLockSelfCommand>(this);
        }
        
        /// <summary>
        /// Calling this before Bind throws, because the signal is still null.
        /// </summary>
        public virtual void ExecuteClickScoreToLockSelf() {
            ClickScoreToLockSelf.OnNext(new ClickScoreToLockSelfCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ClickScoreToLockSelf", ClickScoreToLockSelf){
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}

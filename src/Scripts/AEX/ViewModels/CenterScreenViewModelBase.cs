/*
 * Declares the center screen's bindable state: a collection of CenterCommonScreenViewModel
 * children plus two command signals, one taking no argument and one carrying a Type. Bind creates
 * the signals and the collection, so it has to run before any Execute method, Read, Write or
 * FillProperties call, because each of these dereferences those members. Execute methods only wrap
 * their argument in a new command object and publish it through the matching signal. Read and
 * Write touch the collection only when the stream asks for deep serialization. FillCommands and
 * FillProperties register the same members by name for the framework's command and property
 * metadata.
 */
using System;
using System.Collections.Generic;
using RenleDor.AEX;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;


namespace RenleDor.AEX {
    public class CenterScreenViewModelBase : MenuCommonScreenViewModel {
        /// <summary>
        /// Null until Bind assigns it; the CenterScreens property reads and writes this field
        /// directly.
        /// </summary>
        private ModelCollection<CenterCommonScreenViewModel> _CenterScreens;
        private Signal<CloseToMainCommand> _CloseToMain;
        private Signal<ChangeCurrentScreenTypeCommand> _ChangeCurrentScreenType;
        
        public CenterScreenViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }
        
        public virtual ModelCollection<CenterCommonScreenViewModel> CenterScreens {
            get {
                return _CenterScreens;
            }
            set {
                _CenterScreens = value;
            }
        }
        
        public virtual Signal<CloseToMainCommand> CloseToMain {
            get {
                return _CloseToMain;
            }
            set {
                _CloseToMain = value;
            }
        }
        
        public virtual Signal<ChangeCurrentScreenTypeCommand> ChangeCurrentScreenType {
            get {
                return _ChangeCurrentScreenType;
            }
            set {
                _ChangeCurrentScreenType = value;
            }
        }

        /// <summary>
        /// base.Bind runs first so inherited members exist before this class adds its own.
        /// </summary>
        public override void Bind() {
            base.Bind();
            CloseToMain = new Signal<CloseToMainCommand>(this);
            ChangeCurrentScreenType = new Signal<ChangeCurrentScreenTypeCommand>(this);
            // The collection goes straight into the field rather than through the virtual
            // CenterScreens setter, so an override of that setter is not called here.
            _CenterScreens = new ModelCollection<CenterCommonScreenViewModel>(this, "CenterScreens");
        }
        
        public virtual void ExecuteCloseToMain() {
            CloseToMain.OnNext(new CloseToMainCommand());
        }
        
        /// <summary>
        /// The Type is passed through unchanged as the command's Argument, so a null argument
        /// reaches subscribers as null.
        /// </summary>
        public virtual void ExecuteChangeCurrentScreenType(Type argument) {
            ChangeCurrentScreenType.OnNext(new ChangeCurrentScreenTypeCommand {
                        Argument = argument});
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // With a shallow stream the collection is neither cleared nor read, so it keeps its
            // current contents.
            if (stream.DeepSerialize) {
                // Clearing first makes Read replace the children instead of appending them to the
                // ones already present.
                CenterScreens.Clear();
                CenterScreens.AddRange(stream.DeserializeObjectArray<CenterCommonScreenViewModel>("CenterScreens"));
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                // Uses the same "CenterScreens" key that Read looks up; renaming it on one side
                // alone breaks the round trip.
                stream.SerializeArray<CenterCommonScreenViewModel>("CenterScreens",CenterScreens);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // typeof(void) matches ExecuteCloseToMain, which takes no argument, while the next
            // entry uses typeof(Type) to match ExecuteChangeCurrentScreenType.
            list.Add(new ViewModelCommandInfo("CloseToMain", CloseToMain){
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ChangeCurrentScreenType", ChangeCurrentScreenType){
                        ParameterType = typeof(Type)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Registers whatever the backing field holds at this moment, which is null if Bind has
            // not run yet.
            list.Add(new ViewModelPropertyInfo(_CenterScreens, true, true, false, false));
        }
    }
}

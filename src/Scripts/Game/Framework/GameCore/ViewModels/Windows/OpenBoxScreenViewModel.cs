/*
 * Holds seven parameterless command signals for a box-opening screen built on
 * MenuCommonScreenViewModel, plus plain runtime state in the concrete subclass. Bind creates all
 * the signals, each Execute method sends a new command object through its signal, and FillCommands
 * lists the signals by name for the framework. The base class adds no properties and serializes
 * nothing of its own. The subclass fields (the injected DataService, the reactive flags, the
 * Treasure list and CurrentStep) sit outside Read, Write and FillProperties, so they exist only in
 * memory.
 */
using System.Collections.Generic;
using PogoTools;
using UniRx;
using UnityEngine;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public partial class OpenBoxScreenViewModelBase : MenuCommonScreenViewModel
    {
        private Signal<ShowGiftCmdCommand> _ShowGiftCmd;

        private Signal<WatchAdsCmdCommand> _WatchAdsCmd;

        private Signal<GetDoubleAwardCmdCommand> _GetDoubleAwardCmd;

        private Signal<ShowGiftOnStepCmdCommand> _ShowGiftOnStepCmd;

        private Signal<FlyIndexGiftCmdCommand> _FlyIndexGiftCmd;

        private Signal<ShowButtonsCommand> _ShowButtons;

        private Signal<ShowSnailCmdCommand> _ShowSnailCmd;

        public OpenBoxScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<ShowGiftCmdCommand> ShowGiftCmd
        {
            get { return _ShowGiftCmd; }
            set { _ShowGiftCmd = value; }
        }

        public virtual Signal<WatchAdsCmdCommand> WatchAdsCmd
        {
            get { return _WatchAdsCmd; }
            set { _WatchAdsCmd = value; }
        }

        public virtual Signal<GetDoubleAwardCmdCommand> GetDoubleAwardCmd
        {
            get { return _GetDoubleAwardCmd; }
            set { _GetDoubleAwardCmd = value; }
        }

        public virtual Signal<ShowGiftOnStepCmdCommand> ShowGiftOnStepCmd
        {
            get { return _ShowGiftOnStepCmd; }
            set { _ShowGiftOnStepCmd = value; }
        }

        public virtual Signal<FlyIndexGiftCmdCommand> FlyIndexGiftCmd
        {
            get { return _FlyIndexGiftCmd; }
            set { _FlyIndexGiftCmd = value; }
        }

        public virtual Signal<ShowButtonsCommand> ShowButtons
        {
            get { return _ShowButtons; }
            set { _ShowButtons = value; }
        }

        public virtual Signal<ShowSnailCmdCommand> ShowSnailCmd
        {
            get { return _ShowSnailCmd; }
            set { _ShowSnailCmd = value; }
        }

        /// <summary>
        /// Calls base.Bind first and then builds all seven signals. The Execute methods and
        /// FillCommands read them through the virtual getters, so they depend on Bind having run.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            ShowGiftCmd = new Signal<ShowGiftCmdCommand>(this);
            WatchAdsCmd = new Signal<WatchAdsCmdCommand>(this);
            GetDoubleAwardCmd = new Signal<GetDoubleAwardCmdCommand>(this);
            ShowGiftOnStepCmd = new Signal<ShowGiftOnStepCmdCommand>(this);
            FlyIndexGiftCmd = new Signal<FlyIndexGiftCmdCommand>(this);
            ShowButtons = new Signal<ShowButtonsCommand>(this);
            ShowSnailCmd = new Signal<ShowSnailCmdCommand>(this);
        }

        /// <summary>
        /// Each Execute method in this class creates a fresh command object with no data and passes
        /// it to OnNext, so two calls produce two separate instances.
        /// </summary>
        public virtual void ExecuteShowGiftCmd()
        {
            ShowGiftCmd.OnNext(new ShowGiftCmdCommand());
        }

        public virtual void ExecuteWatchAdsCmd()
        {
            WatchAdsCmd.OnNext(new WatchAdsCmdCommand());
        }

        public virtual void ExecuteGetDoubleAwardCmd()
        {
            GetDoubleAwardCmd.OnNext(new GetDoubleAwardCmdCommand());
        }

        public virtual void ExecuteShowGiftOnStepCmd()
        {
            ShowGiftOnStepCmd.OnNext(new ShowGiftOnStepCmdCommand());
        }

        public virtual void ExecuteFlyIndexGiftCmd()
        {
            FlyIndexGiftCmd.OnNext(new FlyIndexGiftCmdCommand());
        }

        public virtual void ExecuteShowButtons()
        {
            ShowButtons.OnNext(new ShowButtonsCommand());
        }

        public virtual void ExecuteShowSnailCmd()
        {
            ShowSnailCmd.OnNext(new ShowSnailCmdCommand());
        }

        /// <summary>
        /// No state of this class is serialized; Read and Write only defer to the base class.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        /// <summary>
        /// Adds the seven commands after the base entries, in declaration order. The name strings
        /// equal the accessor names, including ShowButtons, which has no Cmd suffix.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ShowGiftCmd", ShowGiftCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("WatchAdsCmd", WatchAdsCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetDoubleAwardCmd", GetDoubleAwardCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("ShowGiftOnStepCmd", ShowGiftOnStepCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("FlyIndexGiftCmd", FlyIndexGiftCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("ShowButtons", ShowButtons) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("ShowSnailCmd", ShowSnailCmd) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
	
    public partial class OpenBoxScreenViewModel : OpenBoxScreenViewModelBase
    {
        /// <summary>
        /// Filled by the uFrame IOC container through the Inject attribute rather than by the
        /// constructor, so it is still null while the constructor runs.
        /// </summary>
        [uFrame.IOC.Inject]
        public DataService DataService;

        /// <summary>
        /// Starts false. As a ReactiveProperty, it notifies subscribers when its value changes.
        /// </summary>
        public ReactiveProperty<bool> IsWaitingAds = new ReactiveProperty<bool>(false);

        /// <summary>
        /// Plain fields left at null and 0 by default. They are not observable and not serialized.
        /// </summary>
        public List<Treasure> GiftArray;

        public int CurrentStep;

        public OpenBoxScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// Created with no initial value, so it holds null until a price string is assigned.
        /// </summary>
        public ReactiveProperty<string> DoublePrice = new ReactiveProperty<string>();


        private ReactiveProperty<bool> hideBoxAtStart;

        /// <summary>
        /// Created lazily on first read with the value false, then reused, so every caller gets the
        /// same ReactiveProperty. There is no setter, so the instance cannot be replaced; only its
        /// Value can change.
        /// </summary>
        public ReactiveProperty<bool> HideBoxAtStart
        {
            get
            {
                if (hideBoxAtStart == null)
                {
                    hideBoxAtStart = new ReactiveProperty<bool>(false);
                }

                return hideBoxAtStart;
            }
        }

    }
}

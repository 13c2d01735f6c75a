/*
 * Shared map screen view model holding an IsActive flag and a CloseMapScreen signal, both
 * inherited by the game play screen model. Bind creates both, and the IsActive wrapper and
 * ExecuteCloseMapScreen need it to have run first. Read and Write move IsActive through the stream
 * under one key. The Fill methods list the same two members for the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;



namespace RenleDor.AEX
{
    public class MapCommonScreenViewModelBase : ViewModel 
    {
        private P<bool> _IsActiveProperty;
        
        private Signal<CloseMapScreenCommand> _CloseMapScreen;

				
        public MapCommonScreenViewModelBase(IEventAggregator aggregator) : base(aggregator){}
        
        public virtual P<bool> IsActiveProperty
        {
            get { return _IsActiveProperty; }
            set { _IsActiveProperty = value;  }
        }
        
        public virtual bool IsActive
        {
            get { return IsActiveProperty.Value; }
            set { IsActiveProperty.Value = value; }
        }
        
        public virtual Signal<CloseMapScreenCommand> CloseMapScreen
        {
            get { return _CloseMapScreen; }
            set { _CloseMapScreen = value;  }
        }
        
        public override void Bind()
        {
            base.Bind();
            CloseMapScreen = new Signal<CloseMapScreenCommand>(this);
            _IsActiveProperty = new P<bool>(this, "IsActive");
        }
        
        /// <summary>
        /// Builds a fresh command with no fields set on each call, which is why FillCommands lists
        /// this signal with a void parameter type.
        /// </summary>
        public virtual void ExecuteCloseMapScreen()
        {
            CloseMapScreen.OnNext(new CloseMapScreenCommand() );
        }

        public override void Read(ISerializerStream stream) 
        {
            base.Read(stream);
            // Reads under the same "IsActive" key that Write uses, so renaming it in only one
            // place breaks the round trip.
            IsActive = stream.DeserializeBool("IsActive");
        }

        public override void Write(ISerializerStream stream) 
        {
            base.Write(stream);
            stream.SerializeBool("IsActive", IsActive);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("CloseMapScreen", CloseMapScreen){ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
			base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsActiveProperty,false,false,false,false));
        }
        
    }
}

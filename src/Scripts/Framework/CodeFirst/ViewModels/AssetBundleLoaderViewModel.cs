/*
 * Holds the asset-bundle loader's state: a URL property and two parameterless command signals,
 * Load and GetObject, which the controller handles and the view publishes on. Bind creates all
 * three, so the wrappers and Execute methods work only after Bind has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Serialization;
namespace RenleDor.AEX
{
    public class AssetBundleLoaderViewModelBase : ViewModel
    {
    
        /// <summary>
        /// Stays null until Bind, so reading or writing URL before then throws a null reference.
        /// </summary>
        private P<string> _URLProperty;

        private Signal<LoadCommand> _Load;

        private Signal<GetObjectCommand> _GetObject;
    
        public AssetBundleLoaderViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        virtual public P<string> URLProperty
        {
            get
            {
                return _URLProperty;
            }
            set
            {
                _URLProperty = value;
            }
        }

        virtual public string URL
        {
            get
            {
                return this.URLProperty.Value;
            }
            set
            {
                this.URLProperty.Value = value;
            }
        }

        virtual public Signal<LoadCommand> Load
        {
            get
            {
                return _Load;
            }
            set
            {
                _Load = value;
            }
        }

        virtual public Signal<GetObjectCommand> GetObject
        {
            get
            {
                return _GetObject;
            }
            set
            {
                _GetObject = value;
            }
        }
    

        public override void Bind()
        {
            base.Bind();
            

            this.Load = new Signal<LoadCommand>(this);
            this.GetObject = new Signal<GetObjectCommand>(this);
            
            // Named "URL", matching the wrapper property and the view's _URL field.
            _URLProperty = new P<string>(this, "URL");
        }
    
        virtual public void ExecuteLoad()
        {
            // Publishes a fresh LoadCommand with Sender left unset. The view's Execute methods are
            // the ones that fill in Sender.
            Load.OnNext(new LoadCommand() 
                );
        }

        virtual public void ExecuteGetObject()
        {
            GetObject.OnNext(new GetObjectCommand() 
                );
        }
    
        public override void Read(ISerializerStream stream)
        {
            // Only the base state is read; URL is neither read from nor written to the stream
            // here.
            base.Read(stream);
        }
    
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks both commands as taking no argument, unlike the achievement
            // commands, which list their own command types.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Load", Load) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("GetObject", GetObject) { ParameterType = typeof(void) });
        }
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_URLProperty, false, false, false, false));
        }
    }
    
    public class AssetBundleLoaderViewModel : AssetBundleLoaderViewModelBase
    {
    
        /// <summary>
        /// Adds nothing to the base; the controller, loader and view all refer to this concrete
        /// type.
        /// </summary>
        public AssetBundleLoaderViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}

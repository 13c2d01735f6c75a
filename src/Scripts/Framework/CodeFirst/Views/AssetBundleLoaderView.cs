/*
 * Unity view for the asset-bundle loader. At initialization it copies its serialized _URL field
 * into the bound view model. Its Execute methods set the view model as Sender before publishing on
 * the Load or GetObject signal, which the controller routes to its Load and GetObject hooks.
 */
using System;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX
{
    public class AssetBundleLoaderViewBase : ViewBase
    {
        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public string _URL;
        
        public override string DefaultIdentifier  
        {
            get
            {
                // Matches the name under which the system loader registers the root view model.
                return "AssetBundleLoaderRoot";
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(AssetBundleLoaderViewModel);
            }
        }

        public AssetBundleLoaderViewModel AssetBundleLoader
        {
            get
            {
                // Null when no view model is bound or the bound one is of another type; every
                // Execute method then throws.
                return ViewModelObject as AssetBundleLoaderViewModel;
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = model as AssetBundleLoaderViewModel;
            viewModel.URL = _URL;
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        public virtual void ExecuteLoad()
        {
            AssetBundleLoader.Load.OnNext(new LoadCommand() 
                {Sender = AssetBundleLoader }
                 );
        }

        public virtual void ExecuteGetObject()
        {
            AssetBundleLoader.GetObject.OnNext(new GetObjectCommand() 
                {Sender = AssetBundleLoader }
                 );
        }

        public virtual void ExecuteLoad(LoadCommand command)
        {
            // Overwrites any Sender the caller set, so the controller receives this view's model.
            command.Sender = AssetBundleLoader;
            AssetBundleLoader.Load.OnNext(command);
        }

        public virtual void ExecuteGetObject(GetObjectCommand command)
        {
            command.Sender = AssetBundleLoader;
            AssetBundleLoader.GetObject.OnNext(command);
        }
    }
}

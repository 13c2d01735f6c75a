using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using UDebug = UnityEngine.Debug;
using UnityEngine.Events;
using UnityEngine.EventSystems;
namespace RenleDor.AEX
{
    public partial class LevelManagerGUIView : LevelManagerGUIViewBase 
    {
        public UnityEngine.UI.Text LoadingInfoText;
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// Bind Overload
        /// Note: Use this function to bind events that don't exist on the view model.  If the event/property
        /// exists on the view model, then this function will be automatically called.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            
            this.BindTextToProperty(LoadingInfoText, LevelManager.ServerLevelLoadStatusProperty);
        }
    }

}

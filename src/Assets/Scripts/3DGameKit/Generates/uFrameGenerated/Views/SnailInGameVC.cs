using RenleDor.AEX;
using UnityEngine;
namespace RenleDor.AEX
{
    public class SnailInGameVC : uFrame.MVVM.ViewComponent
    {
        public virtual MainObjectViewModel MainObject
        {
            get { return (MainObjectViewModel)View.ViewModelObject; }
        }
    }
}

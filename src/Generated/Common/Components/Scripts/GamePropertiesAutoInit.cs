/*
 * Exposes the view's GameViewModel, plus an AutoInit hook that does nothing here.
 */
using RenleDor.AEX;
using UnityEngine;
namespace RenleDor.AEX
{
    public class GamePropertiesAutoInit : uFrame.MVVM.ViewComponent
    {
        public virtual GameViewModel Game
        {
            get { return (GameViewModel)View.ViewModelObject; }
        }

        public virtual void AutoInit()
        {
        }
    }
}

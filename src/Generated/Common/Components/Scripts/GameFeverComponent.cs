/*
 * Exposes the owning view's view model as a GameViewModel; the cast throws otherwise.
 */
using RenleDor.AEX;
using UnityEngine;
namespace RenleDor.AEX
{
    public class GameFeverComponent : uFrame.MVVM.ViewComponent
    {
        public virtual GameViewModel Game
        {
            get { return (GameViewModel)View.ViewModelObject; }
        }
    }
}

/*
 * A view component that exposes its owning view's view model cast to
 * MainObject_SkillStarMagnetViewModel; a model of a different type throws when accessed.
 */
using RenleDor.AEX;
using UnityEngine;
namespace RenleDor.AEX
{
    public class StarMagnetVC : uFrame.MVVM.ViewComponent
    {
        public virtual MainObject_SkillStarMagnetViewModel MainObject_SkillStarMagnet
        {
            get { return (MainObject_SkillStarMagnetViewModel)View.ViewModelObject; }
        }
    }
}

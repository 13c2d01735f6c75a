/*
 * Concrete loader; Load only runs the base registration of the popup view model and its
 * controller.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class TutorialPopupSystemLoader : TutorialPopupSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}

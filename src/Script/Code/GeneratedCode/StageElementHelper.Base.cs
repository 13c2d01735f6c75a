/*
 * Base for StageElementHelper. Its Setup only calls the kernel base Setup, so the helper's static
 * lookup methods rely on no setup here.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.IOC;
    using System.Xml.Serialization;
    using UnityEngine;
    
    
    public class StageElementHelperBase : uFrame.Kernel.SystemServiceMonoBehavior {
        
        public StageElementHelperBase() {
        }
        
        public override void Setup() {
            base.Setup();
        }
    }
}

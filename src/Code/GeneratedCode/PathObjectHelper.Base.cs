/*
 * Base for PathObjectHelper. Setup only calls the kernel base, so all of the helper's behaviour
 * lives in its static linecast methods.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.IOC;
    using System.Xml.Serialization;
    using UnityEngine;
    
    
    public class PathObjectHelperBase : uFrame.Kernel.SystemServiceMonoBehavior {
        
        public PathObjectHelperBase() {
        }
        
        public override void Setup() {
            base.Setup();
        }
    }
}

/*
 * Base for MathService. Its Setup only calls the kernel base Setup and, unlike GameServiceBase,
 * registers no event handlers.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.IOC;
    using System.Xml.Serialization;
    using UnityEngine;
    
    
    public class MathServiceBase : uFrame.Kernel.SystemServiceMonoBehavior {
        
        public MathServiceBase() {
        }
        
        public override void Setup() {
            base.Setup();
        }
    }
}

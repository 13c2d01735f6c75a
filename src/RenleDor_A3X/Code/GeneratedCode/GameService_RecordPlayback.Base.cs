/*
 * Declares GameRecordServiceBase, whose Setup only calls the kernel base Setup and registers no
 * event handlers.
 */
namespace RenleDor.AEX {
    using UnityEngine;
    using Newtonsoft.Json;
    using GameDataEditor;
    
    
    public class GameRecordServiceBase : uFrame.Kernel.SystemServiceMonoBehavior {
        
        public GameRecordServiceBase() {
        }
        
        public override void Setup() {
            base.Setup();
        }
    }
}

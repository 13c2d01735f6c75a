namespace RenleDor.AEX {
    using UnityEngine;
    using Newtonsoft.Json;
    using uFrame.Graphs;
    using GameDataEditor;
    
    
    public class GameRecordServiceBase : uFrame.Kernel.SystemServiceMonoBehavior {
        
        public GameRecordServiceBase() {
        }
        
        public override void Setup() {
            base.Setup();
        }
    }
}

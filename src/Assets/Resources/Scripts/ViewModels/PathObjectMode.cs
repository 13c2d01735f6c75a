/*
 * Four path object modes; NormalMode comes first, so it is the default.
 */
namespace RenleDor.AEX {
    
    
    public enum PathObjectMode {
        
        NormalMode,
        
        CreateMode,
        
        BreakMode,
        
        BreakSolidMode,
    }
}

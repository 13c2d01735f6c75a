/*
 * Three path object kinds; Nothing is zero, so it is the default.
 */
namespace RenleDor.AEX {
    
    
    public enum PathObjectType {
        
        Nothing,
        
        Line,
        
        Solid,
    }
}

/*
 * Concrete class whose members all come from SFS_SetStandaloneModeBase.
 */
namespace RenleDor.AEX {
    public class SFS_SetStandaloneMode : SFS_SetStandaloneModeBase {
    }
}

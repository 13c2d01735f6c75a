/*
 * Concrete class whose members all come from PF_UpdateUserTitleDisplayNameBase.
 */
namespace RenleDor.AEX {
    public class PF_UpdateUserTitleDisplayName : PF_UpdateUserTitleDisplayNameBase {
    }
}

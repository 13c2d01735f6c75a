/*
 * Concrete class whose members all come from RemoveLoadingOperationsCountBase.
 */
namespace RenleDor.AEX {
    public class RemoveLoadingOperationsCount : RemoveLoadingOperationsCountBase {
    }
}

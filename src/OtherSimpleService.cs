/*
 * A service type that adds nothing to OtherSimpleServiceBase.
 */
namespace RenleDor.AEX {
    public class OtherSimpleService : OtherSimpleServiceBase {
    }
}

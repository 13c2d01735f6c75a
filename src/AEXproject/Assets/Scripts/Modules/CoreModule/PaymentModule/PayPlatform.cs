/*
 * Two payment platforms to pick between: AliPay and WXPay.
 */
namespace RenleDor.AEX
{
    public enum PayPlatform
    {
        AliPay,
        WXPay
    }
}

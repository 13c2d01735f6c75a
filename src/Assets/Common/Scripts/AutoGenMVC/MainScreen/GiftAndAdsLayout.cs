/*
 * Three button layouts that the main screen view receives through GiftAndAdsButtonLayoutChanged.
 */
namespace RenleDor.AEX
{
    public enum GiftAndAdsLayout
    {
        Gift,
        Ads,
        GiftAndAds
    }
}

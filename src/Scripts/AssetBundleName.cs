/*
 * Bundle names for AssetBundleManager, each used as a Resources folder prefix.
 */
namespace RenleDor.AEX
{
    public static class AssetBundleName
    {
        public const string guicanvas = "guicanvas";

        public const string guiimages = "guiimages";
    }
}

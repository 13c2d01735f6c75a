// Stand-in for Spine's SkeletonDataAsset (spine-unity, global namespace): an asset type with nothing in it.
public class SkeletonDataAsset : UnityEngine.Object { }

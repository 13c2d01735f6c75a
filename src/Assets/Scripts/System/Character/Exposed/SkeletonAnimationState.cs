/*
 * Enum with Idle as its only member, value 0, the default.
 */
namespace RenleDor.AEX
{
	public enum SkeletonAnimationState
	{
		Idle,
	}
}

/*
 * Declares two kinds of treasure chest, valued zero and one in order.
 */
namespace RenleDor.AEX
{
	public enum TreasureChestsType
	{
		FROM_TASK,
		FROM_STATE
	}
}

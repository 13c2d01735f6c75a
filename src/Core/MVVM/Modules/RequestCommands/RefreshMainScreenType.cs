/*
 * Four refresh kinds, numbered 0 to 3 in declaration order.
 */
namespace RenleDor.AEX{
	public enum RefreshMainScreenType
	{
		CD,
		CG,
		CP,
		XP
	}
}

/*
 * Subclass of RPUI_CloseBase that adds nothing; its constructor is empty.
 */
namespace RenleDor.AEX
{
	public class RPUI_Close : RPUI_CloseBase
	{
		public RPUI_Close ()
		{
		}
	}
}

/*
 * Subclass of MathServiceBase that adds no members of its own.
 */
namespace RenleDor.AEX
{
	public class MathService : MathServiceBase
	{
	}
}

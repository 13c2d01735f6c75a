/*
 * Empty message type; its type alone identifies the request.
 */
namespace RenleDor.AEX{
	public class OpenMaskCommand
	{
	}
}

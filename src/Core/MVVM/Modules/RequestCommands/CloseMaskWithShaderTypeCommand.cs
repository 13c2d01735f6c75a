/*
 * Request carrying which MaskShaderType to use when closing the mask.
 */
namespace RenleDor.AEX{
	public class CloseMaskWithShaderTypeCommand
	{
		public MaskShaderType Argument { get; set; }
	}
}

/*
 * Mask shader choices; Wind is the sole member, with value 0.
 */
namespace RenleDor.AEX{
	public enum MaskShaderType
	{
		Wind,
	}
}

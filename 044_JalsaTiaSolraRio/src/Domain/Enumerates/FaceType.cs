/*
 * Face expressions from Good to Bad; Good is the zero default.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
	public enum FaceType
	{
		Good,
		Normal,
		Bad
	}
}

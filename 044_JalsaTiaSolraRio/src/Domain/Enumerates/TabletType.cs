/*
 * Tablet kinds A to F are valued 1 to 6, and None is the zero default.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
	public enum TabletType
	{
		None,
		A,
		B,
		C,
		D,
		E,
		F		
	}
}

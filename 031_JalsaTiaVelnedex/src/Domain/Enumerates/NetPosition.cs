/*
 * Four net positions, Top, Left, Right and Bottom, stored as INetModel.Position.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum NetPosition
	{
		Top,
		Left,
		Right,
		Bottom
	}
}

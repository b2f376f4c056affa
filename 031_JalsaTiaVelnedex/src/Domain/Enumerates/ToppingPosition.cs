/*
 * Seven topping slots: U, RU, RB, LU, LB and B, plus a separate Seaweed slot.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum ToppingPosition
	{
		U,
		RU,
		RB,
		LU,
		LB,
		B,
		Seaweed
	}
}

/*
 * Eight topping kinds; each Icon view and each IToppingModel is keyed by one of these values.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum ToppingType
	{
		BoiledEgg,
		GreenOnion,
		Menma,
		Moi,
		RedGinger,
		ReastedPork,
		Seaweed,
		Taka
	}
}

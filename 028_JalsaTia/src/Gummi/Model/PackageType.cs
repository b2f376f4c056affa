/*
 * Fourteen values, thirteen named kinds plus Tutorial, numbered 0 to 13 in declared order.
 */
namespace JalsaTia.Gummi.Model
{
	/// <summary>
	/// PackageType.
	/// </summary>
	public enum PackageType
	{
		Applemix,

		Berrymix,

		Colafloat,

		Creamsoda,

		Fruitssalad,

		Grapemix,

		Icecrash,

		Jewelbox,

		Juicyfruits,

		Orangemix,

		Peachmix,

		Summersweets,

		Tropicalfruits,

		Tutorial,
	}
}

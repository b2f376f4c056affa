/*
 * Seven bowl states: Wait, the Ingredient and Mix phases each followed by a Finish value, then
 * Clear and Done.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum BowlState
	{
		Wait,
		Ingredient,
		IngredientFinish,
		Mix,
		MixFinish,
		Clear,
		Done
	}
}

/*
 * Four ingredient states, Wait, Active, Inactive and Done, held in IIngredientModel's reactive
 * State.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum IngredientState
	{
		Wait,
		Active,
		Inactive,
		Done
	}
}

/*
 * The two ingredient kinds, Water and Flour, carried as IIngredientModel.Type.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum IngredientType
	{
		Water,
		Flour
	}
}

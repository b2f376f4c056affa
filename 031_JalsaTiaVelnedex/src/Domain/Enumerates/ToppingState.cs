/*
 * Two topping states, Active and Inactive, as enum values.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum ToppingState
	{
		Active,
		Inactive
	}
}

/*
 * Two handle states, Active and Inactive, held in INoodleMachineModel.HandleState.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum NoodleMachineHandleState
	{
		Active,
		Inactive,
	}
}

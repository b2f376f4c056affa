/*
 * Six dough states: Wait, Step with StepFinish, Clear with ClearFinish, then Done.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum DoughState
	{
		Wait,
		Step,
		StepFinish,
		Clear,
		ClearFinish,
		Done
	}
}

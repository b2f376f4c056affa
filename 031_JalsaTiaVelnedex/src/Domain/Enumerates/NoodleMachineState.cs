/*
 * Seven noodle machine states: Wait, Handle and Cut each followed by a Finish value, then Put and
 * Clear.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum NoodleMachineState
	{
		Wait,
		Handle,
		HandleFinish,
		Cut,
		CutFinish,
		Put,
		Clear,
	}
}

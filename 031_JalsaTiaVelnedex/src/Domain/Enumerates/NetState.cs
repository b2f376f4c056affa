/*
 * Seven net states, including Correct, Incorrect and Restart, held in INetModel's reactive State.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum NetState
	{
		Wait,
		Active,
		Correct,
		Incorrect,
		Restart,
		Inactive,
		Done,
	}
}

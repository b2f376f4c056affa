/*
 * Six bowl-choice states: Wait and Choice each followed by a Finish value, then Pour and Done.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum NoodleBowlState
	{
		Wait,
		WaitFinish,
		Choice,
		ChoiceFinish,
		Pour,
		Done
	}
}

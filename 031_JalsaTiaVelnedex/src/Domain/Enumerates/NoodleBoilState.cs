/*
 * Four boil levels from VeryHard to Soft; the noodle timer's threshold streams emit these values.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum NoodleBoilState
	{
		VeryHard,
		Hard,
		Normal,
		Soft,
	}
}

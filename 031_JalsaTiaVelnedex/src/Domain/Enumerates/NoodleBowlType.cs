/*
 * The two bowl kinds, Red and White, matching the Select and Pour entries of the ChoiceBowl
 * timeline.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum NoodleBowlType
	{
		Red,
		White
	}
}

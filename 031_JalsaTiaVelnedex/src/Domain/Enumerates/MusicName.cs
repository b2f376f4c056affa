/*
 * Names for the two music tracks, Title and Boil, as enum values.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates
{
	public enum MusicName
	{
		Title,
		Boil,
	}
}

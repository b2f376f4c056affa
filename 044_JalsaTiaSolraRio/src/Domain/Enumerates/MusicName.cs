/*
 * Background music identifiers bgm1 to bgm3, valued 0 to 2.
 */
namespace  JalsaTia.SolraRio.Domain.Enumerates
{
	public enum MusicName
	{
		 bgm1,
		 bgm2,
		 bgm3
	}
}

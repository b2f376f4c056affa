/*
 * Dosing schedules: morning only, morning and night, or all day.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
	public enum DosageType
	{
		Morning,
		MorningNight,
		AllDay,
	}
}

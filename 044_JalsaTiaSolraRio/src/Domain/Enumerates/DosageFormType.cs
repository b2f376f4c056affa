/*
 * The four dosage forms; each has a Dispense scene in SceneName.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
	public enum DosageFormType
	{
		Ointment,
		Powder,
        Syrup,
        Tablet,
	}
}

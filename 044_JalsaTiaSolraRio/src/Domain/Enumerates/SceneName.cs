/*
 * Each dispensing form has a main scene and a _Finish scene, powder adds _Pack, and Recept and
 * Dosage each add one sub-scene.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
	/// <summary>
	/// シーン名のリスト
	/// </summary>
	public enum SceneName
	{
        DispenseOintment,
        DispenseOintment_Finish,
        DispensePowder,
        DispensePowder_Finish,
        DispensePowder_Pack,
        DispenseSyrup,
        DispenseSyrup_Finish,
        DispenseTablet,
        DispenseTablet_Finish,
        Dosage,
        Dosage_Record,
        Finish,
        Recept,
        Recept_Prescription,
        Title
	}
}

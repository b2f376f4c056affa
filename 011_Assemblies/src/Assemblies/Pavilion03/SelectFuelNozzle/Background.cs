/*
 * Raw-image background for the fuel nozzle selection screen; it adds nothing beyond the base
 * Prepare and Perform steps.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.SelectFuelNozzle
{
  public class Background : Image, IAssemblyRawImage
  {
	public override void Prepare()
	{
	  base.Prepare();

	  onPrepareDelegateList.Add(
		() => {
		  return true;
		}
	  );
	}

	public override IEnumerator Perform()
	{
	  yield return StartCoroutine(base.Perform());
	}
  }
}

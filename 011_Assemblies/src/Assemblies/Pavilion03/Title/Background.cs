/*
 * Raw-image background for the Pavilion03 title screen; it adds nothing beyond the base Prepare
 * and Perform steps.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion03.Title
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

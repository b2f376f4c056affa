/*
 * Shows the hamburg chosen in the Pavilion02 model: its image name is that hamburg's lowercase
 * type string, read during preparation.
 */
using UnityEngine;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Topping
{
	public class SampleHamburg : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				imageName = "{0}".Sprintf(Models.Pavilion02.Hamburg.instance.typeLowerString);

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}

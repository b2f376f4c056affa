/*
 * Raw image with no setup of its own; Container preloads the show_case raw image and creates one
 * of these in every phase.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion01.Shop
{
	public class ShowCase : Image, IAssemblyRawImage
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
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

/*
 * Background image whose name is built from the season constant, matching the background_02 path
 * Container preloads; warning 618 (use of an obsolete member) is silenced around that line.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion01.Shop
{
	public class Background02 : Image, IAssemblyRawImage
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
#pragma warning disable 618
					imageName = "Pavilion01/Shop/{0}/background_02".Sprintf(Models.Pavilion01.Pavilion01.EVENT_SEASON);
#pragma warning restore 618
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

/*
 * Raw-image background for the roulette scene, with no behaviour beyond the base prepare and
 * perform steps.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Roulette
{
	public class Background : Image, IAssemblyRawImage
	{
		public Background() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}

/*
 * Oven backdrop that uses a raw image rather than a sprite. Oven.Container creates it in its Init
 * step, and it adds nothing to the base behaviour.
 */
using Models.Pavilion01;

namespace Assemblies.Pavilion01.Oven
{
	public class Background : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblyRawImage
	{
		public Background() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

	}
}

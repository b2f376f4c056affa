/*
 * Background raw image for the baked step; it has no behaviour beyond the base image lifecycle.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Baked
{
	using ZennoVik.Assemblies.Core;

	public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
	{
		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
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

/*
 * Pie piece image created by Sponge.PrepareCut; it has no behaviour beyond the base image
 * lifecycle.
 */
using System.Collections;

namespace Assemblies.Pavilion01.ApplePie03
{
	using ZennoVik.Assemblies.Core;

	public class SpongeCutTwo : ZennoVik.Assemblies.Core.Image, IAssemblySprite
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

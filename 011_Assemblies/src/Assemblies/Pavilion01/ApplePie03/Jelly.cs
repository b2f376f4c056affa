/*
 * Jelly layer that Sponge creates on the first brush step and makes more opaque on each later
 * step.
 */
using System.Collections;

namespace Assemblies.Pavilion01.ApplePie03
{
	using ZennoVik.Assemblies.Core;

	public class Jelly : ZennoVik.Assemblies.Core.Image, IAssemblySprite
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

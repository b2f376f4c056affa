/*
 * Sprite sponge used for Cake15; the baked container sets its sheet and frame right after creating
 * it.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Baked
{
	using ZennoVik.Assemblies.Core;

	public class SpongeSprite : ZennoVik.Assemblies.Core.Image, IAssemblySprite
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

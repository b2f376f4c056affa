/*
 * Pie piece image created by Sponge.PrepareCut that slides down off screen after the final cut.
 */
using System.Collections;

namespace Assemblies.Pavilion01.ApplePie03
{
	using ZennoVik.Assemblies.Core;

	public class SpongeCutOne : ZennoVik.Assemblies.Core.Image, IAssemblySprite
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

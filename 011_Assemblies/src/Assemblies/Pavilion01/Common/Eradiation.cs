/*
 * Image that spins a full turn around Z every 4 seconds at constant speed, in an endless loop.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Common
{
	using ZennoVik.Assemblies.Core;
	using ZennoVik.Tweens;

	public class Eradiation : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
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

			RotateToZ(360, 4, EaseType.linear, LoopType.loop);
		}
	}
}

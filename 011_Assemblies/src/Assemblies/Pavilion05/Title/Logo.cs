/*
 * Fades in over 2 s once performed and handles no input.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion05.Title
{
	public class Logo : Image, IAssemblySprite
	{

		public Logo()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			FadeIn(2f, EaseType.linear, LoopType.none);
		}
	}
}

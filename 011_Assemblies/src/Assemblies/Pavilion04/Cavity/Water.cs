/*
 * A water image that, on Show, plays a mouth-wash sound, fades in over half a second and slides
 * down by its own height over four seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;

namespace Assemblies.Pavilion04.Cavity
{
	public class Water : Image, IAssemblyRawImage
	{
		public Water()
		{
		}
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => { return true; });
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Show()
		{
			sequence.Init("ShowWater")
				.PlaySE("Pavilion04/Cavity/SE_mouth_wash")
				.FadeIn(this, 0.5f, EaseType.easeInOutSine, LoopType.none
					)
				.MoveByYWithWait(this, -rect.sizeDelta.y, 4f, EaseType.easeInOutSine, LoopType.none
					)
				.Run();
		}
	}
}

/*
 * A cup image that fades in on Show. On Tilt it turns to 45 degrees over one second, fades out
 * over another second and then destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolWaterCup : Image, IAssemblySprite
	{
		public ToolWaterCup()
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
			FadeIn(0.5f);
		}

		public void Tilt()
		{
			// InitOrLoad reuses an existing sequence of this name. The steps run in order, so
			// Destroy comes after both tweens.
			sequence.InitOrLoad("TiltWaterCupTool")
				.RotateToZWithWait(this, 45, 1f, EaseType.linear, LoopType.none
					)
				.FadeOutWithWait(this, 1f, EaseType.easeInOutSine, LoopType.none
					)
				.Add(() =>
					{
						GameObject.Destroy(base.gameObject);
					})
			.Run();
		}
	}
}

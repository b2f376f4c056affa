/*
 * Holds a water cup that fades in and, when tilted, rotates to 45 degrees and then fades away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class ToolWaterCup : Image, IAssemblySprite
	{
		public ToolWaterCup()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				return	true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Show()
		{
			FadeIn(0.5f, EaseType.easeInOutSine);
		}

		public void Tilt()
		{
			// Both steps wait, so the one-second fade starts only after the one-second rotation,
			// two seconds in all.
			sequence.InitOrLoad("TiltWaterCup")
					.RotateToZWithWait(this, 45.0f, 1.0f)
					.FadeOutWithWait(this, 1.0f, EaseType.easeInOutSine)
					.Run();
		}
	}
}

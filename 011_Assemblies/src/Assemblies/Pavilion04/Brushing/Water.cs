/*
 * Shows a water image with a mouthwash sound, fades it in and slides it down by a full screen
 * height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class Water : Image, IAssemblyRawImage
	{
		public Water()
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
			sequence.Init("ShowWater")
					.PlaySE("Pavilion04/Brushing/SE_mouth_wash")
					.FadeIn(this, 0.5f, EaseType.easeInOutSine)
					.MoveByYWithWait(this, -Root.instance.screenDimension.y, 4.0f, EaseType.easeInOutSine)
					.Run();
		}
	}
}

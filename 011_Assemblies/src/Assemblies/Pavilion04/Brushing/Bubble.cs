/*
 * A bubble sprite that Teeth creates while brushing. Preparation picks one of two images and
 * scatters the bubble around its starting point, and Perform then starts a scaling pulse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class Bubble : Image, IAssemblySprite
	{
		public Bubble()
		{	
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				// With integer arguments Random.Range excludes the upper bound, so this gives 1 or
				// 2 (bubble_01 or bubble_02) and offsets from -500 to 499.
				imageName = "bubble_{0:D2}".Sprintf(Random.Range(0, 2) + 1);
				position = new Vector2(position.x + Random.Range(-500, 500), position.y + Random.Range(-500, 500));
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Pump();
		}

		private void Pump()
		{
			// Grows to 1.5 times its size over 1 s, then shrinks back to normal size over 1 s.
			sequence
				.InitOrLoad("PumpBubble", true, -1)
				.ScaleToWithWait(this, Vector3.one * 1.5f, 1f, EaseType.easeInOutSine, LoopType.none)
				.ScaleToWithWait(this, Vector3.one, 1f, EaseType.easeInOutSine, LoopType.none)
				.Run();
		}
	}
}

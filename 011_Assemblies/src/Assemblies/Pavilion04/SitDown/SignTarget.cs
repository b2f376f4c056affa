/*
 * A pulsing marker drawn at the correct chair. The sit-down intro starts it, and it is stopped
 * when sitting begins.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion04.SitDown
{
	public class SignTarget : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(() =>
			{
				// Each chair index has a fixed y position: 280 for index 0, -160 for index 1 and
				// -600 for index 2. Any other value keeps the base position.
				switch (Container.instance.correctChairIndex)
				{
					case 0:
						position = new Vector2(position.x, 280);
						break;
					case 1:
						position = new Vector2(position.x, -160);
						break;
					case 2:
						position = new Vector2(position.x, -600);
						break;
					default:
						break;
				}

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void Show()
		{
			// Each pass resets the marker to 80% scale and full opacity. It then scales to 120%
			// over one second, fades out over one second and waits 1.5 seconds.
			sequence
				.InitOrLoad("ShowTargetSign", true)
				.Add(() => {scale = new Vector3(0.8f, 0.8f, 1); alpha = 1;})
				.ScaleTo(this, new Vector3(1.2f, 1.2f, 1), 1f, EaseType.easeInOutSine)
				.FadeOut(this, 1f, EaseType.easeInOutSine)
				.Wait(1.5f)
				.Run();
		}

		public void Hide()
		{
			if (sequence.Exists("ShowTargetSign"))
			{
				sequence.Load("ShowTargetSign").StopImmediately();
				alpha = 0;
			}
		}
	}
}

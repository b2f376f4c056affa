/*
 * An arrow hint pointing at the chosen chair, faded in and out over half a second by the sit-down
 * container.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion04.SitDown
{
	public class SignArrow : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(() =>
			{
				// The image is chosen by chair index with two digits, so index 1 gives
				// arrow_sign_01. Index 0 moves the arrow to y 350, index 2 moves it to y -400, and
				// index 1 keeps its base y.
				imageName = string.Format("arrow_sign_{0:D2}", Container.instance.correctChairIndex);

				switch (Container.instance.correctChairIndex)
				{
					case 0:
						position = new Vector2(position.x, 350);
						break;
					case 2:
						position = new Vector2(position.x, -400);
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
			FadeIn(0.5f, EaseType.easeInOutSine);
		}

		public void Hide()
		{
			FadeOut(0.5f, EaseType.easeInOutSine);
		}
	}
}

/*
 * A finger hint that slides from the patient to the correct chair while the player is not
 * dragging. The container shows and hides it around each drag.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion04.SitDown
{
	public class SignFinger : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void Show(Vector3 from, Vector3 to)
		{
			// A second Show while the slide sequence exists is ignored, so repeated pointer
			// releases do not restart it.
			if (sequence.Exists("ShowFingerSign"))
			{
				return;
			}

			sequence
				.InitOrLoad("ShowFingerSign", true)
				.Add(() => {alpha = 0.8f;})
			    .MoveWithWait(this, from, to, 1.5f, EaseType.easeInOutSine)
				.Run();
		}

		public void Hide()
		{
			// Opacity is reset only when the sequence exists; otherwise the finger is left as it
			// is.
			if (sequence.Exists("ShowFingerSign"))
			{
				sequence.Load("ShowFingerSign").StopImmediately();
				alpha = 0;
			}
		}
	}
}

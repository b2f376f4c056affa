/*
 * Raw-image background for the smile scene that starts rotating as soon as its base perform
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion04.Smile
{
	public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
	{
		// Implement IAssemblyRawImage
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
			Rotate();
		}

		private void Rotate()
		{
			// Turns -360 degrees about Z over 10 seconds at constant speed, inside the named
			// RotateBackground sequence.
			sequence.InitOrLoad("RotateBackground", true).RotateByZWithWait(this, -360, 10f, EaseType.linear).Run();
		}
	}
}

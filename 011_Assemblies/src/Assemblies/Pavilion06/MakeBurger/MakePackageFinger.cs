/*
 * Hint pointer over the package. After the base Perform it runs a Blink sequence: fade in over 0.5
 * s, hold 0.5 s, fade out over 0.5 s, pause 0.5 s.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakePackageFinger : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			sequence.InitOrLoad("Blink", true).FadeInWithWait(this, 0.5f).Wait(0.5f)
				.FadeOutWithWait(this, 0.5f)
				.Wait(0.5f)
				.Run();
		}
	}
}

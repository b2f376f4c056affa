/*
 * Catch text image for the title screen. It fades in over 0.25 s after the base performance. The
 * title Container creates it only when the app link load ends in Failure.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Title
{
	public class CatchText : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public CatchText()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());
			this.FadeIn(0.25f, EaseType.linear);
		}
	}
}

/*
 * Second logo image, following the same pattern as Logo01. After the base performance it moves to
 * y = 349 over 1 s with easeOutBounce.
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
	public class Logo02 : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public Logo02()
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

			this.MoveToY(349f, 1f, EaseType.easeOutBounce);
		}
	}
}

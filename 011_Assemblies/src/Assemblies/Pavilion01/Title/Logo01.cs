/*
 * Title logo image. After the base performance it drops to y = 440 over 1 s with easeOutBounce.
 * The title Container creates it about one second into its timeline.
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
	public class Logo01 : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public Logo01()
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

			this.MoveToY(440f, 1f, EaseType.easeOutBounce);
		}
	}
}

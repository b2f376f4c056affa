/*
 * A plate image with no preparation conditions; Move slides it to y = -100 over 1 second with an
 * ease-out sine curve.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Topping
{
	public class Plate : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Move()
		{
			MoveToY(-100, 1, EaseType.easeOutSine, LoopType.none);
		}
	}
}

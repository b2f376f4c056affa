/*
 * Groups an Item's two building images and alternates them. After creating both, it starts the
 * ToggleChildren sequence, which flips each image's alpha between 0 and 1 and then waits 0.5
 * seconds.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace ZennoVik.UI.Menu
{
	public class ItemBuilding : Rect
	{
		ItemBuilding1 itemBuilding1;
		ItemBuilding2 itemBuilding2;

		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			itemBuilding1 = Instantiate<ItemBuilding1>();
			itemBuilding2 = Instantiate<ItemBuilding2>();

			sequence.Init("ToggleChildren", true)
				.Add(() =>
				{
					// Alpha is truncated to int: 1 gives |1-1| = 0 and 0 gives |0-1| = 1. A
					// fractional alpha such as 0.7 truncates to 0 and becomes 1.
					itemBuilding1.alpha = Mathf.Abs((int)itemBuilding1.alpha - 1);
					itemBuilding2.alpha = Mathf.Abs((int)itemBuilding2.alpha - 1);
				})
				.Wait(0.5f)
				.Run();
		}
	}
}

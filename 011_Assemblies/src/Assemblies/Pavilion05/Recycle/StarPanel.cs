/*
 * Builds ten timer stars, then hides one every 3 s and ends the game after the last. DoClearEffect
 * instead enlarges the panel, lays the stars out in a grid and bounces it into place. Perform must
 * run first, since both read the list it fills.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assemblies.Pavilion05.Recycle
{
	public class StarPanel : ZennoVik.Assemblies.Core.Rect
	{
		const int TIMER_NUM = 10;
		/// <summary>
		/// Only ever incremented, so the countdown runs once per panel.
		/// </summary>
		int index = 0;
		List<StarItem> starItemList = new List<StarItem>(); //星のリスト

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
			yield return StartCoroutine(base.Perform());

			//星を作る
			for (int i = 0; i < TIMER_NUM; i++)
			{
				var starItem = Instantiate<StarItem>();
				starItem.index = i;
				starItemList.Add(starItem);
			}
		}

		public void DoTimer()
		{
			// Each step gets its own sequence name, Timer0 to Timer9, and ten 3 s steps make 30 s
			// in all.
			sequence.InitOrLoad("Timer" + index).Wait(3f)
			.Add(() =>
			{
				Next();
			})
			.Run();
		}

		private void Next()
		{
			var starItem = starItemList[index];
			starItem.Hide();
			index++;

			if (index < starItemList.Count)
			{
				DoTimer();
			}
			else
			{
				Container.instance.GameEnd();
			}
		}

		public void DoClearEffect()
		{
			position = new Vector2(-950f, 3000f);
			sortingOrder = 100;
			sortingLayerName = "P1";

			scale *= 1.75f;

			for (int i = 0; i < TIMER_NUM; i++)
			{
				// Two rows of five: star 7 goes to x 300+150*2=600, y 100-200*1=-100.
				starItemList[i].position = new Vector2(300 + 150 * (i % 5), 100 - 200 * (i / 5));
			}

			MoveToY(0, 1, ZennoVik.Tweens.EaseType.easeOutBounce, ZennoVik.Tweens.LoopType.none);
		}
	}
}

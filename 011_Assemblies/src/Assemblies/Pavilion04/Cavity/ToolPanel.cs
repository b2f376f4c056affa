/*
 * A panel that creates a frame and six indexed tool items, slides up to present the current item
 * and slides down after retiring it. currentToolIndex starts at 0 and advances once per Hide, so
 * each Show/Hide pair uses the next item, and only six rounds fit the array.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolPanel : Rect
	{
		private const int ITEM_AMOUNT = 6;
		private ToolPanelItem[] items;
		private int currentToolIndex;
		public ToolPanel()
		{
		}
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// The array is only allocated here and is filled in Perform, so its entries stay
				// null until Perform runs.
				items = new ToolPanelItem[ITEM_AMOUNT];
				return true;
			});
		}

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

			Instantiate<ToolPanelFrame>();
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = Instantiate<ToolPanelItem>();
				// ToolPanelItem's prepare step returns false while its index is -1, and it uses
				// this value to pick its image and slot.
				items[i].index = i;
			}
        }

		public void Show()
		{
			sequence.Init("ShowToolPanel")
				.MoveByYWithWait(this, rect.sizeDelta.y
					, 1f, EaseType.easeInOutSine, LoopType.none
					)
				.Add(() =>
					{
						items[currentToolIndex].Pump();
						items[currentToolIndex].Activate();
					})
			.Run();
		}

		public void Hide()
		{
			sequence.Init("HideToolPanel")
				.PlaySE("Pavilion04/Common/SE_ok")
				.Add(() =>
					{
						items[currentToolIndex].Deactivate();
						items[currentToolIndex].Hide();
					})
				.MoveByYWithWait(this, -rect.sizeDelta.y
					, 1f, EaseType.easeInOutSine, LoopType.none
					)
				.Add(() =>
					{
						// Advances only after the slide-down finishes, so the next Show targets
						// the following item.
						currentToolIndex++;
					})
			.Run();
		}
	}
}

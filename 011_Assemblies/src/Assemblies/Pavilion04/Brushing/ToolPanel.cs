/*
 * Slides a tool panel up from below its resting place and back down, and drives a ToolFrame as it
 * moves. Prepare parks the panel one panel height below y = 0, Perform creates the frame, and Show
 * and Hide then run named tween sequences. For a panel 300 high, the parked y is -300 and Show
 * moves it to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion04.Brushing
{
	public class ToolPanel : Rect
	{
		private Vector2			originalPosition;

		/// <summary>
		/// Assigned only in Perform, so Show and Hide rely on Perform having run first.
		/// </summary>
		private ToolFrame		frame;

		public ToolPanel()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				AddCanvasGroup();

				originalPosition	= new Vector2(0, -rect.sizeDelta.y);
				position			= originalPosition;

				return true;
			});

			onPrepareDelegateList.Add(delegate()
			{
				// Reports false if AddCanvasGroup in the first delegate left uCanvasGroup null.
				if(uCanvasGroup == null)
				{
					return	false;
				}

				return	true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			frame	= Instantiate<ToolFrame>();
		}

		public void Show()
		{
			sequence.Init("ShowToolPanel")
					.MoveToYWithWait(this, 0.0f, 1.0f, EaseType.easeInOutSine)
					.Add(delegate()
					{
						// Runs only after the move to y 0 has finished, because the move step
						// waits.
						frame.PumpTool();
					})
					.Run();
		}

		public void Hide()
		{
			sequence.Init("HideToolPanel")
					.Add(delegate()
					{
						// The move back and HideTool both start inside one step, so the tool hides
						// while the panel is still sliding down.
						MoveToY(originalPosition.y, 1.0f, EaseType.easeInOutSine);

						frame.HideTool();
					})
					.Run();
		}
	}
}

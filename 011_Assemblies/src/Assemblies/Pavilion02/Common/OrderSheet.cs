/*
 * Order sheet panel. Prepare adds a canvas group, and Perform creates the frame, which builds the
 * text and hamburger parts. Show fades the sheet in. Hide slides it down by 2000 over 0.5 s and
 * then destroys its game object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Models.Pavilion02;
using System.Collections;

namespace Assemblies.Pavilion02.Common
{
	public class OrderSheet : ZennoVik.Assemblies.Core.Rect
	{
		public OrderSheet()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					this.AddCanvasGroup(false, false, false);
					return true;
				}
			);

			// This delegate returns false when uCanvasGroup is null, so it checks the result of
			// AddCanvasGroup from the delegate above.
			this.onPrepareDelegateList.Add(
				() =>
				{
					// canvasGroupがnullなら、リターン
					if (this.uCanvasGroup == null) { return false; }
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());

			this.Instantiate<OrderSheetFrame>();
		}
		public void
		Show()
		{
			this.FadeIn(0.25f, EaseType.easeInOutSine);
		}
		public void
		Hide()
		{
			// The game object is destroyed at the end, so a hidden sheet cannot be shown again; a
			// new sheet has to be instantiated.
			this.sequence.Init("HideOrderSheet", false).MoveByYWithWait(this, -2000, 0.5f, EaseType.easeInOutSine).Add(
				() => { Destroy(this.gameObject); }
			).Run();
		}
	}
}

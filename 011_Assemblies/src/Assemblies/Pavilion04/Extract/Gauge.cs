/*
 * Groups the pliers gauge, made of a frame, a fill mask and the pliers button, under one fading
 * canvas group. Show fades the gauge in and starts the button pulsing, and Hide stops the mask
 * before fading out. Activate and Deactivate only open or close the button's input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using UnityEngine.EventSystems;
using ZennoVik.Utilities.Extensions;
using static ZennoVik.Utilities.Sequence;
using Tweens = ZennoVik.Tweens;
namespace Assemblies.Pavilion04.Extract
{
	using Rect = ZennoVik.Assemblies.Core.Rect;
	public class Gauge : Rect
	{
		private GaugeMask mask;
		/// <summary>
		/// Public so the container can release the button when the app pauses.
		/// </summary>
		public GaugeButtonPliers buttonPliers;
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				AddCanvasGroup(false, false, false);
				return true;
			});
			onPrepareDelegateList.Add(() =>
			{
				if (uCanvasGroup == null)
				{
					return false;
				}
				return true;
			});
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			this.Instantiate<GaugeFrame>();
			mask = this.Instantiate<GaugeMask>();
			buttonPliers = this.Instantiate<GaugeButtonPliers>();
		}
		public void Activate()
		{
			buttonPliers.Activate();
		}
		public void Deactivate()
		{
			buttonPliers.Deactivate();
		}
		public void Show()
		{
			FadeIn(0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none);
			buttonPliers.Show();
			buttonPliers.Pump();
		}
		public void Hide()
		{
			mask.Stop();
			buttonPliers.Hide();
			FadeOut(0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none);
		}
		/// <summary>
		/// Fill growth is handled by the mask.
		/// </summary>
		public void Increase()
		{
			mask.Increase();
		}
	}
}

/*
 * A replay button that logs an analytics tap, then restarts the selling game after a press
 * animation.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.SellResult
{
	public class ButtonReplay : Image, IAssemblySprite
	{
		public ButtonReplay ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
		}



		void OnPointerDown (PointerEventData eventData)
		{
			// Logged as soon as the tap arrives, before any input is disabled.
			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent (GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:MakeResult:Replay", 0);

			// The advert and all end buttons are disabled, so the animation cannot be triggered a
			// second time.
			Container.instance.DeactivateAdvertise ();
			Container.instance.DeactivateEndButtons ();
		 
			// Uses the same 0.25 s grow and shrink as ButtonEnd, then the SellOrder container
			// replaces this one.
			sequence
				.InitOrLoad ("Tap")
				.PlaySE ("Pavilion06/Common/SE_button_01")
				.ScaleToWithWait (this, Vector3.one * 1.25f, 0.25f, EaseType.linear)
				.ScaleToWithWait (this, Vector3.one, 0.25f, EaseType.linear)
				.Add (() => Container.instance.ToggleSellOrder())
				.Run ();
		}
	}
}

/*
 * Banner button that opens the popup. It loads its image from PopupModelBanners.Instance.IconImage
 * and reacts to pointer-down. Show fades it in over 0.5 s, then enables input and starts a pump
 * sequence that scales it to 1.15 and back to 1.0, 2 s each way. A press disables input, stops and
 * removes the pump, logs a Firebase "tap" event and plays a sound. It then snaps the scale to 0.8
 * and springs back to 1 before calling Container.instance.ShowPopup. Activate must run again,
 * directly or through Show, before another press is accepted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using Firebase.Analytics;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class ButtonShowPopup : Image, IAssemblyRawImage
	{
		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(
				delegate
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			ResourceLoader.instance.LoadImage(this, PopupModelBanners.Instance.IconImage);
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		#endregion

		#region public

		public void Activate()
		{
			eventReceivable = true;
		}

		#endregion

		#region private

		private void Deactivate()
		{
			eventReceivable = false;
		}

		#endregion

		#region public

		public void Show()
		{
			sequence
				.InitOrLoad("ShowPopupButton")
				.FadeInWithWait(this, 0.5f, EaseType.easeInOutSine)
				.Add(delegate
				{
					Activate();
					Pump();
				})
				.Run();
		}

		#endregion

		#region private

		private void Pump()
		{
			sequence
				.Init("PumpPopupButton", true)
				.ScaleToWithWait(this, Vector3.one * 1.15f, 2f, EaseType.easeInOutSine)
				.ScaleToWithWait(this, Vector3.one * 1.0f, 2f, EaseType.easeInOutSine)
				.Run();
		}

		#endregion

		#region public

		public void Hide()
		{
			FadeOut(0.5f, EaseType.easeInOutSine);
		}

		#endregion

		#region private

		private void OnPointerDown(PointerEventData eventData)
		{
			Deactivate();
			FirebaseAnalytics.LogEvent(
				"tap",
				new Parameter("pavilion", "top"),
				new Parameter("screen", "main"),
				new Parameter("item", "banner")
			);
			// The pump is stopped and removed so its scaling does not fight the press animation;
			// Exists covers the case where Show never started it.
			if (sequence.Exists("PumpPopupButton"))
			{
				sequence.Load("PumpPopupButton").StopImmediately();
				sequence.Remove("PumpPopupButton");
			}
			sequence
				.InitOrLoad("PointerDownPopupButton")
				.PlaySE("ZennoVikMenu/SE_button_back", null, false)
				.Add(delegate
				{
					scale = Vector3.one * 0.8f;
				})
				.ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.5f, EaseType.easeOutElastic)
				.Add(delegate
				{
					Container.instance.ShowPopup();
				})
				.Run();
			return;
		}

		#endregion
	}
}

/*
 * A pliers button the user holds during extraction. A press sets the container's shared pressing
 * flag, stops the pulse animation and switches to the "on" image, and a release undoes each of
 * these. Input arrives only while Activate has set eventReceivable.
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
	public class GaugeButtonPliers : Image, IAssemblySprite
	{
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
			// Pointer-down and drag start both count as a press, while exit, up and drag end count
			// as a release; the pressing guard makes any duplicate event do nothing.
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
			AddEventHandler(EventTriggerType.BeginDrag, OnPointerDown);
			AddEventHandler(EventTriggerType.PointerExit, OnPointerUp);
			AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
			AddEventHandler(EventTriggerType.EndDrag, OnPointerUp);
		}
		public void Activate()
		{
			eventReceivable = true;
		}
		public void Deactivate()
		{
			eventReceivable = false;
		}
		public void Show()
		{
			FadeIn(0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none);
		}
		public void Hide()
		{
			FadeOut(0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none);
		}
		public void Pump()
		{
			sequence
			.InitOrLoad("PumpPliersButton", true)
			.ScaleToWithWait(this, Vector3.one * 1.2f, 0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.ScaleToWithWait(this, Vector3.one, 0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.Run();
		}
		private void Stop()
		{
			if (sequence.Exists("PumpPliersButton"))
			{
				sequence
				.Load("PumpPliersButton")
				.StopImmediately();
				// Restores normal size so a pulse stopped partway does not leave the button
				// enlarged.
				scale = Vector3.one;
			}
		}
		private void OnPointerDown(PointerEventData eventData)
		{
			if (Container.instance.pressing)
			{
				return;
			}
			Container.instance.pressing = true;
			Stop();
			imageName = "btn_pliers_on";
		}
		/// <summary>
		/// Public and does not use eventData, so the container can call it with null when the app
		/// pauses.
		/// </summary>
		public void OnPointerUp(PointerEventData eventData)
		{
			if (!Container.instance.pressing)
			{
				return;
			}
			Container.instance.pressing = false;
			Pump();
			imageName = "btn_pliers_off";
		}
	}
}

/*
 * A title-screen button built like ButtonOperation: it turns upright, loops a bounce to 1.15 times
 * its scale, and on press freezes, plays the select sound, logs a tap and asks Container for the
 * record container. Container calls NotSelected when the map button is chosen.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assemblies.Pavilion05.Title
{
	public class ButtonRecord : Image, IAssemblySprite
	{

		public ButtonRecord()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			RotateToZ(0f, 1.5f, EaseType.easeInOutBack, LoopType.none);
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
			sequence.InitOrLoad("Scaling", true, -1).ScaleToWithWait(this, scale * 1.15f, 3f, EaseType.easeOutBounce, LoopType.none).Wait(3f).Run();
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Input stays off after this first press, so ToggleRecordContainer is requested once.
			eventReceivable = false;
			// Removes the scale and rotation tweens from Perform and stops "Scaling" so the button
			// stays still during the 2.05 s wait before the switch.
			gameObject.RemoveComponent<Scale>();
			gameObject.RemoveComponent<iTween>();
			gameObject.RemoveComponent<RotationZ>();
			gameObject.RemoveComponent<iTween>();
			sequence.Load("Scaling", false, -1).StopImmediately();

			ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_btn_select", true, 0f, -1f);
			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Start:VendingMachine", 0);
			Container.instance.ToggleRecordContainer();
		}

		public void NotSelected()
		{
			RotateToZ(-120f, 1.5f, EaseType.easeInOutBack, LoopType.none);
		}
	}
}

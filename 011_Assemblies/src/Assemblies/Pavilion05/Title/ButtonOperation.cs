/*
 * A title-screen button that, once performed, turns upright over 1.5 s and runs a "Scaling"
 * sequence growing it to 1.15 times its scale with a bounce over 3 s, then waiting 3 s. Its first
 * press freezes it, plays the select sound, logs a tap and asks the title Container to move on to
 * the map container. When the other button is chosen, Container calls NotSelected to spin this one
 * away.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.UI.ChildLock;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace Assemblies.Pavilion05.Title
{
	public class ButtonOperation : Image, IAssemblySprite
	{

		public ButtonOperation()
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
			// Clearing eventReceivable first means the map switch is requested once; nothing shown
			// here sets it back.
			eventReceivable = false;
			// Each Scale and RotationZ removal is followed by an iTween removal, matching the
			// scale and rotation tweens started in Perform, and the "Scaling" sequence is stopped
			// as well, so the button holds still while the switch waits.
			gameObject.RemoveComponent<Scale>();
			gameObject.RemoveComponent<iTween>();
			gameObject.RemoveComponent<RotationZ>();
			gameObject.RemoveComponent<iTween>();
			sequence.Load("Scaling", false, -1).StopImmediately();

			ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_btn_select", true, 0f, -1f);
			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Start:Map", 0);
			Container.instance.ToggleMapContainer();
		}

		public void NotSelected()
		{
			// Turns to +120 degrees, while ButtonRecord.NotSelected turns to -120, so the two
			// buttons spin away in opposite directions.
			RotateToZ(120f, 1.5f, EaseType.easeInOutBack, LoopType.none);
		}
	}
}

/*
 * Tap target shown on the meat. Blink moves it to a given point and runs a scale to 1.5 followed
 * by a fade-out. A pointer-down turns off event reception and calls
 * Container.instance.NextShapeProgress. Reception stays off until Activate is called again, so
 * each Activate allows exactly one tap to advance progress.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours.UI;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.UI;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Data;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Prepare
{
	public class SignTarget : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() { return true; });
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// The pointer handler is attached in Perform, after base.Perform, so it is in place
			// once the sprite exists.
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}
		#endregion

		public void Activate()
		{
			eventReceivable = true;
		}

		public void Blink(Vector3 position)
		{
			// If a blink sequence already exists, it keeps running and the new position is
			// ignored.
			if (sequence.Exists("BlinkTargetSign"))
			{
				return;
			}

			this.position = position;

			sequence
				.InitOrLoad("BlinkTargetSign", true)
				.Add(() => {
					// Scale and alpha are reset at the start of the run so that a repeat begins
					// from normal size and full opacity, even after an earlier fade.
					scale = Vector3.one;
					alpha = 1.0f;
				})
				.ScaleTo(this, new Vector3(1.5f, 1.5f, 1.0f), 1.0f, EaseType.easeInOutSine, LoopType.none)
				.FadeOut(this, 1.0f, EaseType.easeInOutSine, LoopType.none)
				.Wait(1.0f)
				.Run();
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Reception is turned off before advancing, so a quick second tap cannot advance
			// progress twice.
			eventReceivable = false;
			Container.instance.NextShapeProgress();
		}

		public void Hide()
		{
			if (sequence.Exists("BlinkTargetSign"))
			{
				// Hide acts only when the blink sequence exists. Otherwise alpha is left as it is.
				sequence.Load("BlinkTargetSign").StopImmediately();
				alpha = 0.0f;
			}
		}
	}
}

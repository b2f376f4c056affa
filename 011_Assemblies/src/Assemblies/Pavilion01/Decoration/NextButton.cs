/*
 * A button image that, once performed, pulses once: it grows to 1.2 times its size over 0.5
 * seconds and shrinks back over 0.5 seconds. On each press it grows to 1.2 times over 0.1 seconds
 * and passes itself to DidPushNextButton.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Decoration
{
	public class NextButton : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		// delegates
		public delegate void NextButtonDelegate(NextButton button);
		/// <summary>
		/// The decoration Container sets this right after creating the button, to switch to the
		/// Shop container.
		/// </summary>
		public NextButtonDelegate DidPushNextButton;

		// Prepare
		public override void Prepare ()
		{
			// 基本のPrepare
			base.Prepare ();

			// OnPrepare
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform () {
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());

			// Sequence
			Image self = this;
			this.sequence
				.InitOrLoad("DecorationNextButton")
				.ScaleToWithWait(this, Vector3.one * 1.2f, 0.5f, EaseType.easeInOutSine, LoopType.none)
				.Add(() => {
					// Runs after the ScaleToWithWait step and returns the button to its normal
					// size.
					self.ScaleTo(Vector3.one, 0.5f, EaseType.easeInOutSine, LoopType.none);
				})
				.Run();

			// PointerDown add event
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		// ボタンが押された。
		private void OnPointerDown(PointerEventData eventData) {
			ScaleTo(Vector3.one * 1.2f, 0.1f, EaseType.easeInOutSine, LoopType.none);
			this.DidPushNextButton(this);
		}



	}
}

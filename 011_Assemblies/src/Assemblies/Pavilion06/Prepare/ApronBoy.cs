/*
 * Runs the boy figure for the apron-dressing step: it idles with a pump animation, and each
 * pointer release that follows a piece drag advances one stage, notifies the parent ApronArea and
 * swaps the image. A blink overlay is spawned in Perform and destroyed after the second stage.
 * PrepareWear uses that overlay, so it must follow Perform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using ZennoVik.Utilities.Debugs;
using ZennoVik.Behaviours;
using ZennoVik;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Prepare {
	public class ApronBoy : Image, IAssemblySprite {
		public ApronArea parent;
		ApronBoyEyeClosed eyeClosed;

		/// <summary>
		/// Starts at 1 so that after each step the state number doubles as the image suffix, e.g.
		/// Cloth (2) shows boy_02.
		/// </summary>
		enum State {
			None = 1,
			Cloth,
			Main,
			Hat,
			End
		}
		State state = State.None;

		public override void Prepare () {
			base.Prepare();
			onPrepareDelegateList.Add(()=> {
				if (parent == null) return false;
				return true;
			});
		}

		public override IEnumerator Perform () {
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
			AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
			AddEventHandler(EventTriggerType.BeginDrag, (eventData)=> {});
			AddEventHandler(EventTriggerType.Drag, (eventData)=> {});
			AddEventHandler(EventTriggerType.EndDrag, (eventData)=> {});

			eyeClosed = this.Instantiate<ApronBoyEyeClosed>();

			// Repeating pump: wait RandomController.Range(2, 4) halves of a second (a result of 3
			// gives 1.5 s), bounce up to 1.1 scale, then back to 1.
			sequence.InitOrLoad("Pump", true).
			Wait(1f * RandomController.Range(2, 4) * 0.5f).
			ScaleToWithWait(this, Vector3.one * 1.1f, 0.2f, EaseType.easeOutBack).
			ScaleToWithWait(this, Vector3.one, 0.15f, EaseType.linear).
			Run();
		}


		
		public void OnPointerDown (PointerEventData eventData) {
			// Clears the flag set by the pieces' drag start, so a plain tap on the figure does not
			// advance it.
			parent.nowDragging = false;
		}
		/// <summary>
		/// Raises the pointer up event.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnPointerUp (PointerEventData eventData) {
			if (parent.nowDragging) {
				switch (state) {
				case State.None:
					parent.ClothComplete();
					break;
				case State.Cloth:
					Destroy(eyeClosed.gameObject);
					parent.MainComplete();
					break;
				case State.Main:
					parent.HatComplete();
					eventReceivable = false;
					sequence.InitOrLoad("End", false).
					MoveToXWithWait(this, 0f, 1f, EaseType.easeOutSine).
					Wait (0.5f).
					Add(()=> imageName = "boy_05").
					Wait (0.5f).
					Add(()=> imageName = "boy_06").
					Run();
					break;
				}
				ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_ok");
				// Applies to every case: after Main the state is Hat (4), so boy_04 shows at once
				// before the End sequence reaches boy_05 and boy_06.
				state = (State)((int)state + 1);
				imageName = "boy_{0:D2}".Sprintf((int)state);
			}
		}
		/// <summary>
		/// Hides this instance.
		/// </summary>
		public void Hide () {
			Destroy(this.gameObject);
		}
		/// <summary>
		/// Prepares the wear.
		/// </summary>
		public void PrepareWear () {
			// Stops the pump and resets scale to 1 below, since the pump may be stopped
			// mid-bounce.
			sequence.Load("Pump", false).StopImmediately();
			eventReceivable = true;
			MoveToX(300f, 0.5f, EaseType.easeOutSine);

			spriteSheetName = "Pavilion06/Prepare/Parts02";
			eyeClosed.spriteSheetName = "Pavilion06/Prepare/Parts02";
			scale = Vector3.one;
		}
	}
}

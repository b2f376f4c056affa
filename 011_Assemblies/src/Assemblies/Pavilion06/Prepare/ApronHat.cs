/*
 * The third draggable piece, activated last by the panel. Like ApronCloth, it scales in (here
 * after 1.5 s) and pulses while fully visible, but while dragged it grows to double size.
 * OnEndDrag and the pause handler put the scale back to 1. ProcessStart shows it, enables input
 * and attaches the Draggable that the pause handler cancels.
 */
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
    public class ApronHat : Image, IAssemblySprite {
		public ApronArea areaRoot;
		Draggable draggable;
		
		public override void Prepare () {
			base.Prepare();
			onPrepareDelegateList.Add(()=> {
				if (areaRoot == null) return false;
				// Boy or girl sheet from the shared MakeBurger model; any other value keeps the
				// current sheet.
				switch (Models.Pavilion06.MakeBurger.instance.chara) {
				case Models.Pavilion06.MakeBurger.Chara.Boy:
					spriteSheetName = "Pavilion06/Prepare/Parts02";
					break;
				case Models.Pavilion06.MakeBurger.Chara.Girl:
					spriteSheetName = "Pavilion06/Prepare/Parts02_girl";
					break;
				}
				return true;
			});
		}

		public override IEnumerator Perform () {
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, (eventData)=> {});
			AddEventHandler(EventTriggerType.PointerUp, (eventData)=> {});
			AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
			AddEventHandler(EventTriggerType.Drag, (eventData)=> {});
			AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);

			sequence.InitOrLoad("Init", false).
			Wait(1.5f).
			ScaleToWithWait(this, Vector3.one, 0.5f, EaseType.easeOutBack).
			Add(()=> {
				sequence.InitOrLoad("Scaling", true).
				Wait(1f).
				Add(()=> {
					// Skipped unless alpha is exactly 1, so the hat stays still until ProcessStart
					// shows it.
					if (alpha == 1f) ScaleTo(Vector3.one * 1.25f, 0.25f, EaseType.linear);
				}).
				Wait(0.255f).
				Add(()=> {
					if (alpha == 1f) ScaleTo(Vector3.one, 0.25f, EaseType.linear);
				}).
				Wait(0.255f).
				Run();
			}).
			Run();
		}

		public void ProcessStart () {
			eventReceivable = true;
			alpha = 1f;
			draggable = Draggable.AddComponentTo(this);
		}

		/// <summary>
		/// Sets the flag the figure checks on release; the enlargement applies only once the hat is
		/// shown.
		/// </summary>
		void OnBeginDrag(PointerEventData eventDat) {
			areaRoot.nowDragging = true;
			if (alpha == 1f) scale = Vector3.one * 2f;
		}

		void OnEndDrag(PointerEventData eventDat) {
			scale = Vector3.one;
		}

		/// <summary>
		/// Runs on pause and resume alike; pauseState is ignored.
		/// </summary>
		public void OnApplicationPause (bool pauseState) {
			if (draggable != null) draggable.CancelDrag();
			OnEndDrag(null);
		}
	}
}

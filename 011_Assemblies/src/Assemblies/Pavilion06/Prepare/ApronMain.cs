/*
 * The second draggable piece, activated by the panel once the cloth is done. It scales in after
 * 0.75 s, between the cloth's 0.5 s and the hat's 1.5 s, so the three pieces enter in turn. It
 * then pulses to 1.25 scale while at full alpha. ProcessStart shows it, enables input and attaches
 * a Draggable. A drag start raises the ApronArea's nowDragging flag.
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
	public class ApronMain : Image, IAssemblySprite {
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
			Wait(0.75f).
			ScaleToWithWait(this, Vector3.one, 0.5f, EaseType.easeOutBack).
			Add(()=> {
				// Each loop waits 1 s, grows over 0.25 s, then shrinks, about 1.51 s in all. The
				// alpha test keeps a piece that has not been shown still.
				sequence.InitOrLoad("Scaling", true).
				Wait(1f).
				Add(()=> {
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

		void OnBeginDrag(PointerEventData eventDat) {
			areaRoot.nowDragging = true;
		}

		void OnEndDrag(PointerEventData eventDat) {
			scale = Vector3.one;
		}

		/// <summary>
		/// Unity calls this on pause and resume; a drag under way is cancelled and the pulse scale
		/// undone.
		/// </summary>
		public void OnApplicationPause (bool pauseState) {
			if (draggable != null) draggable.CancelDrag();
			OnEndDrag(null);
		}
	}
}

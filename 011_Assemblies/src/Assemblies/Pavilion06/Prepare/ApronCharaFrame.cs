/*
 * A tappable frame for one character: once side and areaRoot are set, it places itself on the left
 * (Boy) or right (Girl). On pointer down it asks the ApronArea to start the apron step for that
 * side.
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
	public class ApronCharaFrame : Image, IAssemblySprite {
		public enum Side { Boy, Girl, Unknown }
		public ApronArea areaRoot;
		public Side side = Side.Unknown;

		public override void Prepare () {
			base.Prepare();
			onPrepareDelegateList.Add(()=> {
				// The check returns false while side is Unknown or areaRoot is missing; only after
				// both are set is the position fixed at x = -475 for Boy or 475 for Girl.
				if (side == Side.Unknown || areaRoot == null) return false;
				switch (side) {
				case Side.Boy:
					position = new Vector2(-475f, 0f);
					break;
				case Side.Girl:
					position = new Vector2(475f, 0f);
					break;
				}
				return true;
			});
		}

		public override IEnumerator Perform () {
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}
		
		
		void OnPointerDown (PointerEventData eventData) {
			areaRoot.StartWearApron(side);
		}
	}
}

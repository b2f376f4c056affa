/*
 * A home button: a press plays a click sound and then opens the back-to-title confirmation, unless
 * Root reports backRock or isToggling.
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
	public class ButtonHome : Image, IAssemblySprite {
		public override void Prepare () {
			base.Prepare();
			onPrepareDelegateList.Add(()=> {
				return true;
			});
		}

		public override IEnumerator Perform () {
			yield return StartCoroutine(base.Perform());
			
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}


		void OnPointerDown (PointerEventData eventData) {
			if (Root.instance.backRock || Root.instance.isToggling) return;
			// Input stays off from the press until 0.5 s after the confirmation call, so repeated
			// taps cannot queue more sounds or confirmation calls.
			eventReceivable = false;

			// Waits at least 0.3 s, and until the sound has finished, before confirming.
			sequence.InitOrLoad("BtnHome", false).
			PlaySE("Pavilion06/Common/SE_button_01").
			Wait(0.3f).
			WaitForFinishPlaySE().
			Add(()=> {
				Root.instance.ConfirmBackToTitle<Container>();

				sequence.InitOrLoad("Delay", false).
				Wait(0.5f).
				Add(()=> {
					eventReceivable = true;
				}).
				Run();
			}).
			Run();
		}
	}
}

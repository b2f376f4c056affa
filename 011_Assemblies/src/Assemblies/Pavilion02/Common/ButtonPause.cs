/*
 * Pause button shared by Pavilion02 screens. A press plays the button sound and dispatches an
 * Escape key-up through the key event manager, which triggers whatever Escape handler the current
 * container registered. Hide fades the button out and turns off its input.
 */
using UnityEngine;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion02.Common
{
	public class ButtonPause : ZennoVik.Assemblies.Core.Image, IAssemblySprite, IPointerDownHandler
	{
		public ButtonPause()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void
		OnPointerDown(PointerEventData eventData)
		{
			// Input is locked for 0.5 s so that one tap cannot dispatch Escape twice.
			this.eventReceivable = false;

			this.sequence.InitOrLoad("Delay", false).Wait(0.5f).Add(
				() => { this.eventReceivable = true; }
			).Run();

			ResourceLoader.instance.PlaySE("Pavilion02/Common/SE_02_button");
			Root.instance.keyEventManager.DispatchKeyUpEvent(KeyCode.Escape);
		}
		public void
		Hide()
		{
			// Input is cleared first so the button cannot be pressed while it fades. Nothing in
			// this class turns input back on afterwards.
			this.eventReceivable = false;
			this.FadeOut(0.5f, EaseType.easeInOutSine);
		}
	}
}

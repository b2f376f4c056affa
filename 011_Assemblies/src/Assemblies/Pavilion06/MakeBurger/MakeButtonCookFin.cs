/*
 * Finish button that ends the making step on its parent MakeArea. Perform registers a press
 * handler that plays a click sound and calls DoProcess, then starts a pulsing Pump effect.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakeButtonCookFin : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public MakeArea parent;

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				// Holds preparation until the owning MakeArea is assigned, since DoProcess calls
				// into it.
				if (parent == null)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, delegate
			{
				ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_button_01");
				DoProcess();
			});
			Pump(0.25f, EaseType.easeOutSine, 0.1f, EaseType.easeInSine);
		}

		public void DoProcess()
		{
			// The first accepted press hides the button and turns off eventReceivable, so EndMake
			// runs once even if presses repeat.
			if (eventReceivable)
			{
				alpha = 0f;
				eventReceivable = false;
				parent.EndMake();
			}
		}
	}
}

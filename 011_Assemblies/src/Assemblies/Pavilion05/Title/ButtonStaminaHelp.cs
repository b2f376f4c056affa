/*
 * A button that opens the stamina help panel through Container.ShowStaminaHelp and pulses to 1.1
 * times size and back over 0.2 s. Its input stays off until Container.HideStaminaHelp turns it
 * back on.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.UI.ChildLock;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assemblies.Pavilion05.Title
{
	public class ButtonStaminaHelp : Image, IAssemblySprite
	{

		public ButtonStaminaHelp()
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

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Keeps the button from creating a second help panel while one is open.
			eventReceivable = false;
			Container.instance.ShowStaminaHelp();
			sequence.InitOrLoad("Tap", false, -1).ScaleToWithWait(this, Vector3.one * 1.1f, 0.1f, EaseType.linear, LoopType.none).ScaleToWithWait(this, Vector3.one, 0.1f, EaseType.linear, LoopType.none).Run();
		}
	}
}

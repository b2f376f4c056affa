/*
 * Title screen button that opens the ForParent01 container. It ignores presses once the start
 * button has set the title Container's nowToggle flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Title
{
	public class ButtonForParent : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public ButtonForParent()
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
			this.AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}
		private void
		OnPointerDown(PointerEventData eventData)
		{
			// ButtonStart sets nowToggle when the shop transition begins, so this button does
			// nothing once that transition is under way.
			if (Container.instance.nowToggle == true) return;

			// Input is locked for 0.5 s so that repeated taps open the container only once.
			this.eventReceivable = false;
			this.sequence.Init("Delay", false).Wait(0.5f).Add(
				() => { this.eventReceivable = true; }
			).Run();

			FlurryManager.logEvent("Action:Tap:Pavilion01:Title:ForParent");

			Root.instance.ShowContainer<Assemblies.Pavilion01.ForParent01.Container>();
		}
	}
}

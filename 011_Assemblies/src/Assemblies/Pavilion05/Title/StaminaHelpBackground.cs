/*
 * The backdrop of the stamina help panel. It registers do-nothing handlers for press, release and
 * the three drag events, so those events reach a handler on this sprite and cause no action.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assemblies.Pavilion05.Title
{
	public class StaminaHelpBackground : Image, IAssemblySprite
	{

		public StaminaHelpBackground()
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

			AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) => {
			});
			AddEventHandler(EventTriggerType.PointerUp, (PointerEventData eventData) => {
			});
			AddEventHandler(EventTriggerType.BeginDrag, (PointerEventData eventData) => {
			});
			AddEventHandler(EventTriggerType.Drag, (PointerEventData eventData) => {
			});
			AddEventHandler(EventTriggerType.EndDrag, (PointerEventData eventData) => {
			});
		}
	}
}

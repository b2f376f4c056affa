/*
 * Raw-image backdrop of the more-apps screen, with no prepare conditions.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Behaviours;
using UnityEngine.EventSystems;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class Background : Image, IAssemblyRawImage
			{
				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());

					// Handlers for press, click and release are registered with empty bodies, so
					// pointer events on the backdrop reach a handler here that starts no action.
					AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) =>
					                {
					});

					AddEventHandler(EventTriggerType.PointerClick, (PointerEventData eventData) =>
					                {
					});

					AddEventHandler(EventTriggerType.PointerUp, (PointerEventData eventData) =>
					                {
					});
				}
			}
		}
	}
}

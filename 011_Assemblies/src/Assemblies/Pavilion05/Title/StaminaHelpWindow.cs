/*
 * The stamina help window, which creates the close and link buttons as its children. A press on
 * the window itself asks Container to hide the panel.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assemblies.Pavilion05.Title
{
	public class StaminaHelpWindow : Image, IAssemblySprite
	{

		public StaminaHelpWindow()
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

			Instantiate<ButtonCloseStaminaHelp>();
			Instantiate<ButtonStaminaHelpLink>();
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Input is turned off for good, since the panel is destroyed shortly after the hide
			// begins.
			eventReceivable = false;
			Container.instance.HideStaminaHelp();
		}
	}
}

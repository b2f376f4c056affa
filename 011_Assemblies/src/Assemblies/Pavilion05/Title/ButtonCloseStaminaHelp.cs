/*
 * Close button for the stamina help. A tap shrinks it to 0.8, springs it back to full size over 1
 * s with elastic easing, then hides the help.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Assemblies.Pavilion05.Title
{
	public class ButtonCloseStaminaHelp : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		void OnPointerDown(PointerEventData eventData)
		{
			// Input stays off after this tap, so repeated taps cannot restart the close animation.
			eventReceivable = false;

			sequence.Init("Close")
				.Add(() => 
				{
					scale = Vector3.one * 0.8f;
				})
				.ScaleToWithWait(this, Vector3.one, 1f, EaseType.easeOutElastic)
				.Add(() => 
				{
					Container.instance.HideStaminaHelp();
				})
				.Run();
		}
	}
}

/*
 * Back button on the title screen. After the base performance it subscribes to pointer-down and
 * fades in over 0.25 s. A press plays the button sound and asks the title Container to go back.
 */
using UnityEngine;
using UnityEngine.UI;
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
	public class ButtonBack : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public ButtonBack()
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
			this.FadeIn(0.25f, EaseType.linear);
		}
		private void
		OnPointerDown(PointerEventData eventData)
		{
			// Further presses are blocked while the back transition starts. The Delay sequence
			// below turns input back on 0.5 s later.
			this.eventReceivable = false;
			ResourceLoader.instance.PlaySE("Pavilion01/Common/SE_button");
			Container.instance.DoBack();
			this.sequence.InitOrLoad("Delay", false).Wait(0.5f).Add(
				() => { this.eventReceivable = true; }
			).Run();
		}
	}
}

/*
 * Back button: on pointer down it plays the back sound, asks the container to go back, and ignores
 * further input for 0.5 s.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Title
{
	public class ButtonBack : Image, IAssemblySprite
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

		public void OnPointerDown(PointerEventData eventData)
		{
			// Input is turned off first so rapid taps cannot call DoBack twice, and the delayed
			// step turns it back on.
			eventReceivable = false;
			ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_back");
			Container.instance.DoBack();

			sequence.InitOrLoad("Delay").Wait(0.5f)
			.Add(() =>
			{
				eventReceivable = true;
			})
			.Run();
		}
	}
}

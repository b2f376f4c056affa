/*
 * Home button of the burger-making screen. A press is ignored while Root reports backRock or a
 * toggle in progress. Otherwise input is disabled, the button sound plays, and after the sound
 * finishes the back-to-title confirmation runs. Input is re-enabled 0.5 s later.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class ButtonHome : Image, IAssemblySprite
	{
		public ButtonHome()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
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
			// This guard keeps a press from starting a second transition while Root is locked or
			// switching containers.
			if( Root.instance.backRock || Root.instance.isToggling ){ return; }

			eventReceivable = false;

			// The handler waits at least 0.3 s and then until the sound ends, so the confirmation
			// never cuts the sound off.
			sequence.InitOrLoad("BtnHome")
					.PlaySE("Pavilion06/Common/SE_button_01")
					.Wait(0.3F)
					.WaitForFinishPlaySE()
					.Add(() => {
						Root.instance.ConfirmBackToTitle<Container>();
						// The nested delay turns input back on 0.5 s after the confirmation call,
						// so the button works again if this screen stays up.
						sequence.InitOrLoad("Delay")
								.Wait(0.5F)
								.Add(() => {
									eventReceivable = true;
								})
								.Run();
					})
					.Run();
		}
	}
}

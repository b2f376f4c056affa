/*
 * A home button that asks the root to confirm a return to the title, with its own input blocked
 * while that request is set up.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using UnityEngine.EventSystems;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.SellResult
{
	public class ButtonHome : Image, IAssemblySprite
	{
		public ButtonHome ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
		}



		void OnPointerDown (PointerEventData eventData)
		{
			// Taps are dropped while the root is locked or is already switching containers.
			if (Root.instance.backRock || Root.instance.isToggling)
			{
				return;
			}

			// Only this button and the advert are disabled; the other end buttons stay active.
			eventReceivable = false;

			Container.instance.DeactivateAdvertise ();

			sequence
				.InitOrLoad ("BtnHome")
				.PlaySE ("Pavilion06/Common/SE_button_01")
				.Wait (0.3f)
				.WaitForFinishPlaySE ()
				.Add ( () =>
					{
						Root.instance.ConfirmBackToTitle<Container> ();
						// Half a second after the confirmation is requested, the advert and this
						// button accept input again.
						sequence
							.InitOrLoad("Delay")
							.Wait(0.5f)
							.Add(() =>
							{
								Container.instance.ActivateAdvertise();
								eventReceivable = true;
							})
							.Run();
					})
				.Run ();
		}
	}
}

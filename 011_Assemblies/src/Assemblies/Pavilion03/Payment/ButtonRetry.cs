/*
 * Payment-screen retry button. Show enables input and fades the button in. A press disables input,
 * logs a replay analytics event and plays the button sound, then bounces the scale from 0.8 back
 * to 1. After a 0.5 wait it sets the launch mode to Menu and swaps the Payment container for the
 * Pavilion03 Title container, staying in this pavilion.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.EventSystems;

using System.Collections;



using ZennoVik;

using ZennoVik.Assemblies.Core;

using ZennoVik.Libraries;

using ZennoVik.Tweens;

using ZennoVik.UI;

using static ZennoVik.Assemblies.Base;

using static ZennoVik.Utilities.Sequence;

using Models.Main;

using JalsaTia.Common.Projects.Application.Enumerates;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Payment

{

	public class ButtonRetry : Image, IAssemblySprite

	{

		public ButtonRetry()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				// Raises the button by half its height, as ButtonFinish does; a height of 80 moves
				// it up 40.
				position = new Vector2(position.x, position.y+(rect.sizeDelta.y/2));



				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());



			// The handler is attached only after base Perform has finished.
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

		}



		public void Show()

		{

			// Input is enabled only here, so the button ignores presses until it is shown.
			eventReceivable = true;



			FadeIn(0.5f, EaseType.easeInOutSine);

		}



		private void OnPointerDown(PointerEventData eventData)

		{

			// Disabled before logging, so a second press cannot log or toggle again.
			eventReceivable = false;



			FlurryManager.logEvent("Action:Tap:Pavilion03:Replay");



			sequence.InitOrLoad("ReplayPavilion03").PlaySE("Pavilion03/Common/SE_button").Add(()=>{



				scale = new Vector3(0.8f, 0.8f, 0.8f);



			}).ScaleToWithWait(this, new Vector3(1, 1, 1), 1, EaseType.easeOutElastic).Wait(0.5f).Add(()=>{



				// ToggleContainer takes the container to show first and the one to replace second.
				SingletonMonoBehaviour<Top>.instance.launchMode = Top.LaunchMode.Menu; Root.instance.ToggleContainer<Assemblies.Pavilion03.Title.Container, Assemblies.Pavilion03.Payment.Container>();



			}).Run();

		}

	}

}

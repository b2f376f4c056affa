/*
 * Payment-screen finish button. Show enables input and fades the button in. A press disables
 * input, plays the button sound and snaps the scale to 0.8 before an elastic bounce back to 1.
 * After a 0.5 wait it sets the top launch mode to Menu and loads the main top display project.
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



using JalsaTia.Legacy.Common;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Payment

{

	public class ButtonFinish : Image, IAssemblySprite

	{

		public ButtonFinish()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				// Raises the button by half its height; a height of 120 moves it up 60.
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

			// Disabled first so further presses while the sequence runs are ignored.
			eventReceivable = false;



			sequence.InitOrLoad("FinishPavilion03").PlaySE("Pavilion03/Common/SE_button").Add(()=>{



				// The snap to 0.8 and the elastic return over 1 make up the press animation.
				scale = new Vector3(0.8f, 0.8f, 0.8f);



			}).ScaleToWithWait(this, new Vector3(1, 1, 1), 1, EaseType.easeOutElastic).Wait(0.5f).Add(()=>{



				SingletonMonoBehaviour<Top>.instance.launchMode = Top.LaunchMode.Menu; PavilionLoader.Load(ProjectName.Main_TopDisplay);



			}).Run();

		}

	}

}

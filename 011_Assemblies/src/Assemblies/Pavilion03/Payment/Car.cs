/*
 * Raw image of the player's car on the payment screen, taken from the FillFuel folder by car index
 * and offset by model; Show fades it in over 0.5.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;

using ZennoVik.Tweens;

using ZennoVik.UI;

using static ZennoVik.Assemblies.Base;

using ZennoVik.Assemblies.Core;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Payment

{

	public class Car : Image, IAssemblyRawImage

	{

		public Car()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				// This image comes from the FillFuel folder, not the Order car folder, and it is
				// not queued by the order Container.
				imageName = "Pavilion03/FillFuel/car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index);



				// A Mini moves down 100 and a Sports car moves down 200; other models keep the
				// layout position. These offsets differ from CustomerDriver's, which moves a Mini
				// sideways.
				switch(Models.Pavilion03.Car.instance.model)

				{

					case Models.Pavilion03.Car.Model.Mini:

					{

						position = new Vector2(position.x, position.y - 100);



						break;

					}



					case Models.Pavilion03.Car.Model.Sports:

					{

						position = new Vector2(position.x, position.y - 200);



						break;

					}



					default:

					{

						break;

					}

				}



				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());

		}



		public void Show()

		{

			FadeIn(0.5f, EaseType.easeInOutSine);

		}

	}

}

/*
 * Raw image of the customer's car, chosen by the car model's index, for example index 1 gives
 * "car_01".
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;

using ZennoVik.Assemblies.Core;

using ZennoVik.UI;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Order

{

	public class CustomerCar : Image, IAssemblyRawImage

	{

		public CustomerCar()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				// This path matches the one Container queues in PrepareResources.
				imageName = "Pavilion03/Order/Cars/car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index);



				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());

		}

	}

}

/*
 * Raw image of the customer driver, chosen by the customer index, with a position nudge that
 * depends on the car model.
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

	public class CustomerDriver : Image, IAssemblyRawImage

	{

		public CustomerDriver()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				imageName = "Pavilion03/Order/Customers/customer_{0:D2}".Sprintf(Models.Pavilion03.Customer.instance.index);



				// A Mini moves the driver 200 to the left and a Sports car moves it 200 down;
				// other models leave it in place. The offset is added to the current position, not
				// set outright.
				switch(Models.Pavilion03.Car.instance.model)

				{

					case Models.Pavilion03.Car.Model.Mini:

					{

						position = new Vector2(position.x - 200, position.y);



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

	}

}

/*
 * Customer group on the order screen: Perform creates the driver image and the car image under it,
 * and the Talk methods play the customer's voice lines by model index. Preparation adds a
 * CanvasGroup and then waits until uCanvasGroup is present. Show fades the group out, moves it to
 * the centre at half scale and one layer band higher, then fades it back in.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;

using static ZennoVik.Assemblies.Base;

using ZennoVik.Assemblies.Core;

using ZennoVik.Libraries;

using ZennoVik.Tweens;
using Rect = ZennoVik.Assemblies.Core.Rect;



namespace Assemblies.Pavilion03.Order

{

	public class Customer : Rect

	{

		public Customer()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				AddCanvasGroup();



				return true;

			});



			onPrepareDelegateList.Add(()=>{

				// Returns false, the not-ready result, while uCanvasGroup is still null.
				if(null == uCanvasGroup) return false;



				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());



			// The driver is created before the car.
			this.Instantiate<CustomerDriver>();

			this.Instantiate<CustomerCar>();

		}



		public void TalkOrder()

		{

			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX+"VO_customer_order_{0:D2}".Sprintf(Models.Pavilion03.Customer.instance.index), true);

		}



		public void TalkThx()

		{

			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX+"VO_customer_thx_{0:D2}".Sprintf(Models.Pavilion03.Customer.instance.index), true);

		}



		public void Show()

		{

			sequence.Init("ShowCustomer").FadeOutWithWait(this, 0.25f, EaseType.easeInOutSine).Add(()=>{



				// Each call adds 10, so calling Show twice raises the sorting order by 20.
				sortingOrder += 10;

				position = Vector3.zero;

				scale = new Vector3(0.5f, 0.5f, 0.0f);



			}).FadeInWithWait(this, 0.25f, EaseType.easeInOutSine).Run();

		}

	}

}

/*
 * A row of served customers that slides across the result screen, then hands off to the
 * container's EndCount.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using System.Collections.Generic;
using Models.Pavilion06.Entity;
using Models.Pavilion06;


namespace Assemblies.Pavilion06.SellResult
{
	public class CustomerPanel : Rect
	{
		public new const float POSITION_DURATION = 600f;



		List<Customer> customerList = new List<Customer> ();



		public CustomerPanel ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					size = Container.instance.size;

					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();
			
			// Only customers with completed items are created, indexed 0, 1, 2 in order, so
			// skipped customers leave no gaps in the spacing.
			foreach (Models.Pavilion06.Entity.Customer _customer in Models.Pavilion06.SellOrder.instance.customerList)
			{
				if (_customer.completedItemNoList.Count > 0)
				{
					Customer customer = Instantiate<Customer> ();
					customer.index = customerList.Count;
					customer.customerData = _customer;

					customerList.Add (customer);
				}
			}
		}



		public void Slide ()
		{
			// Travel is 600 per customer plus the container width plus 100; for example, 3
			// customers on a 1920-wide container move 3820 left over 5 s. EndCount runs only after
			// the move completes.
			sequence
				.InitOrLoad ("Slide")
				.MoveByXWithWait (this, -600f * customerList.Count - Container.instance.size.x - 100f, 5f, EaseType.easeInSine)
				.Add (() =>
					{
						Container.instance.EndCount ();
					})
				.Run ();
		}
	}
}

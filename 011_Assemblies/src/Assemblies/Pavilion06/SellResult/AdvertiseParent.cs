/*
 * An image that owns the Advertise child and switches its input on and off for the result
 * container.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellResult
{
	public class AdvertiseParent : Image, IAssemblySprite
	{
		Advertise ad;



		public AdvertiseParent ()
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

			// Set only in Perform, so ActivateAdvertise and DeactivateAdvertise need Perform to
			// have run, or ad is null.
			ad = Instantiate<Advertise>();
		}



		public void ActivateAdvertise()
		{
			ad.eventReceivable = true;
		}



		public void DeactivateAdvertise()
		{
			ad.eventReceivable = false;
		}
	}
}

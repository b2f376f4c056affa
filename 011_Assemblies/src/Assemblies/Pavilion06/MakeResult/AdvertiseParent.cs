/*
 * Image that creates the Advertise banner as a child in Perform; the result Container switches
 * whether the banner takes input through ActivateAdvertise and DeactivateAdvertise, which set the
 * banner's eventReceivable flag.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// 広告親。
	/// </summary>
	public class AdvertiseParent : Image, IAssemblySprite {
		private Advertise ad;

		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			ad = Instantiate<Advertise>();
		}

		public void ActivateAdvertise() {
			ad.eventReceivable = true;
		}

		public void DeactivateAdvertise() {
			ad.eventReceivable = false;
		}
	}
}

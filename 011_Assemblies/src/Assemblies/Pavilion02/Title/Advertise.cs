/*
 * Full-screen advert layer. During preparation it sizes itself to Root.instance.screenDimension,
 * and Perform creates the banner, the coupon button and a backdrop. Its methods show or hide these
 * three in fixed combinations: the banner always appears together with the backdrop, and the
 * coupon button takes the banner's place whenever the banner is not showing. Show picks between
 * the two from banner.ready.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours.UI;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.UI;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Data;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Title
{
	public class Advertise : ZennoVik.Assemblies.Core.Rect
	{
		private AdvertiseBanner banner;
		private AdvertiseButtonCoupon buttonCoupon;
		private AdvertiseBackground advertiseBackground;

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() {
				size = Root.instance.screenDimension;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			banner = Instantiate<AdvertiseBanner>();
			buttonCoupon = Instantiate<AdvertiseButtonCoupon>();
			advertiseBackground = Instantiate<AdvertiseBackground>();
		}
		#endregion

		public void Show()
		{
			// ready becomes true only after an advert loads successfully, so until then the coupon
			// button stands in for the banner.
			if (banner.ready)
			{
				banner.Show();
				advertiseBackground.Show();
			}
			else
			{
				buttonCoupon.Show();
			}
		}

		public void ShowBanner()
		{
			banner.Show();
			advertiseBackground.Show();
			// The coupon button is hidden while the banner is up, and HideBanner brings it back.
			buttonCoupon.Hide();
		}

		public void HideBanner()
		{
			banner.Hide();
			advertiseBackground.Hide();
			buttonCoupon.Show();
		}

		public void DisableBanner()
		{
			// All three are hidden, so this layer shows nothing until Show or HideBanner is
			// called.
			banner.Hide();
			advertiseBackground.Hide();
			buttonCoupon.Hide();
		}
	}
}

/*
 * Close button for the advert banner. AdvertiseBanner creates it and then sets banner. The prepare
 * check returns false until that reference exists. A tap blocks further taps for half a second and
 * calls Container.instance.HideAdvertiseBanner.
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
	public class AdvertiseButtonClose : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		private AdvertiseBanner _banner;
		public AdvertiseBanner banner
		{
			get
			{
				return _banner;
			}
			set
			{
				if (_banner != value)
				{
					_banner = value;
				}
			}
		}

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() {
				// Preparation reports not ready until banner is set. AdvertiseBanner assigns it
				// immediately after Instantiate.
				if (banner == null)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}
		#endregion

		public void OnPointerDown(PointerEventData eventData)
		{
			// 一定時間は多重起動禁止
			eventReceivable = false;
			// Reception comes back 0.5 seconds after the tap.
			sequence.Init("PreventContinuousTap").Wait(0.5f).Add(() => eventReceivable = true).Run();
			Container.instance.HideAdvertiseBanner();
		}
	}
}

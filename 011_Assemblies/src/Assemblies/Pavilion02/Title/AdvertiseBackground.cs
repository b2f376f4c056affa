/*
 * Dimmed backdrop behind the advert banner. Its prepare delegate disables event reception at
 * start. Show makes it 30% opaque and able to receive events, and Hide returns alpha and reception
 * to zero and off. Advertise always toggles it together with the banner.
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
	public class AdvertiseBackground : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() {
				// Reception is disabled during preparation, so the backdrop receives no events
				// until Show.
				eventReceivable = false;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		#endregion

		public void Show()
		{
			alpha = 0.3f;
			eventReceivable = true;
		}

		public void Hide()
		{
			alpha = 0.0f;
			eventReceivable = false;
		}
	}
}

/*
 * Tappable banner that, when pressed, opens a localized URL, with a second localized URL handed to
 * the opener as its failover. The opener is attached in Perform, so taps are only wired up after
 * that.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.Reception
{
	public class OfflineAdvertise : Image, IAssemblyRawImage
	{
		private URLOpener urlOpener;

		public OfflineAdvertise() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			urlOpener = URLOpener.AddComponentTo(this, I18N.GetString("Advertise.Offline.UrlNormal"), I18N.GetString("Advertise.Offline.UrlFailover"));
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Input is switched off for each press and the Delay sequence turns it back on 0.5
			// seconds later, so presses inside that window are not handled.
			eventReceivable = false;
			ZennoVik.Utilities.UI.ChildLock(delegate
			{
				urlOpener.OpenURL();
			});
			sequence.InitOrLoad("Delay").Wait(0.5f).Add(delegate
			{
				eventReceivable = true;
			}).Run();
		}
	}
}

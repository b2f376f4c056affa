using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;

namespace Assemblies.Pavilion02.Payment
{
    /// <summary>
    /// Offline advert image; tapping it opens a URL, with a second URL given to the opener as
    /// failover.
    /// </summary>
    public class OfflineAdvertise : Image, IAssemblyRawImage
    {
		private global::ZennoVik.Behaviours.URLOpener urlOpener;

		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add(() =>
				{
					return true;
				});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());

			// The URLs come from localisation, so each language can point to its own page.
			urlOpener = global::ZennoVik.Behaviours.URLOpener.AddComponentTo(this, 
				global::ZennoVik.Libraries.I18N.GetString("Advertise.Offline.UrlNormal"),
				global::ZennoVik.Libraries.I18N.GetString("Advertise.Offline.UrlFailover"));

			AddEventHandler(global::UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(global::UnityEngine.EventSystems.PointerEventData eventData)
		{
			// Further taps are ignored until the 0.5 second delay below finishes, so rapid taps
			// cannot open several URLs.
			eventReceivable = false;

			// The URL is opened through ChildLock, which gates child access to the outside link.
			global::ZennoVik.Utilities.UI.ChildLock(() =>
				{
					// URLを開く
					urlOpener.OpenURL();
				});

			// InitOrLoad reuses the "Delay" sequence when it already exists.
			sequence.InitOrLoad("Delay")
				.Wait(0.5f)
				.Add(() =>
					{
						eventReceivable = true;
					})
				.Run();
		}
    }
}

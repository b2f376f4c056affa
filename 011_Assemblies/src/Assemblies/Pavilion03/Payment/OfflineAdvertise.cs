/*
 * Shows a tappable advertisement image that opens a localized URL, with a localized failover URL,
 * through the child-lock gate, and turns off event handling for half a second after each tap.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.UI.ChildLock;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.Payment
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
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            // URLOpener is attached only after the base Perform has finished; both URLs are looked
            // up by I18N key.
            urlOpener = URLOpener.AddComponentTo(this, 
                                                 I18N.GetString("Advertise.Offline.UrlNormal"), 
                                                 I18N.GetString("Advertise.Offline.UrlFailover"));
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // eventReceivable is cleared before the URL is requested and set again 0.5 s later by
            // the Delay sequence.
            eventReceivable = false;
            UI.ChildLock(() =>
            {
                urlOpener.OpenURL();
            });
            sequence.InitOrLoad("Delay").
                Wait(.5f).
                Add(() =>
                {
                    eventReceivable = true;
                }).
                Run();
        }
    }
}

/*
 * Button that logs a tap and then asks UI.ChildLock to open an external page.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.UI.ChildLock;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;
using Application = UnityEngine.Application;

namespace Assemblies.Pavilion06.Title
{
    public class ButtonHappySet : Image, IAssemblySprite {
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate{
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }
    
        private void OnPointerDown(PointerEventData eventData) {
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion06:HSPanel");
            // The page is opened only from the callback handed to UI.ChildLock, so ChildLock
            // decides whether and when the browser opens. This handler leaves eventReceivable
            // unchanged, so every tap logs and calls ChildLock again.
            UI.ChildLock(() => {
                Application.OpenURL("https://links.example/panel");
            });
        }
    }
}

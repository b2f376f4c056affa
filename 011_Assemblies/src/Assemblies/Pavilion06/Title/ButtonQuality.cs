/*
 * Button that, after a press bounce, logs a tap under the safety label and passes an external page
 * request through UI.ChildLock.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.UI.ChildLock;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;
using Application = UnityEngine.Application;

namespace Assemblies.Pavilion06.Title
{
    public class ButtonQuality : Image, IAssemblySprite {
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
            eventReceivable = false;
            // Input stays disabled until the end of the sequence: the scale snaps to 0.8, eases
            // back to 1 over 1 s, and only then is the tap logged.
            sequence.Init("Quarity")
                .Add(delegate {
                    scale = Vector3.one * 0.8f;
                })
                .ScaleToWithWait(this, Vector3.one, 1,
                    EaseType.easeOutElastic)
                .Add(delegate {
                    GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion06:ForParent:Safety");

                    // The callback given to UI.ChildLock is the only place OpenURL runs.
                    // eventReceivable is restored as soon as ChildLock returns, whether or not the
                    // page opened.
                    UI.ChildLock(() => {
                        Application.OpenURL("https://links.example/safety");
                    });
                    eventReceivable = true;
                })
                .Run();
        }
    }
}

/*
 * Start button on the title that calls Pump once shown and, when tapped, plays a sound and a short
 * bounce before calling Container.instance.TogglePrepare.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using Pavilion06;
using ZennoVik.UI.ChildLock;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Title
{
    public class ButtonStart : Image, IAssemblySprite {
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate{
                return true;
            });
        }
    
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            // The handler is added only after the base Perform finishes, so this class does not
            // handle taps made before then.
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
            Pump();
        }

        private void OnPointerDown(PointerEventData eventData) {
            // Input is switched off before logging, so the scale-up to 1.1 and back, 0.2 s each,
            // plays once. TogglePrepare runs only after both steps finish.
            eventReceivable = false;
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:Title:Start");
            sequence.InitOrLoad("Tap")
                .PlaySE("Pavilion06/Common/SE_button_01")
                .ScaleToWithWait(this, Vector3.one * 1.1f, 0.2f)
                .ScaleToWithWait(this, Vector3.one, 0.2f)
                .Add(delegate {
                    Container.instance.TogglePrepare();
                })
                .Run();
        }
    }
}

/*
 * Close button that plays a press bounce and then raises ButtonCloseDown for whoever has
 * subscribed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.Title
{
    public class ButtonClose : Image, IAssemblySprite {
        /// <summary>
        /// Subscribers run at the end of the Close sequence, after the bounce finishes, not at the
        /// moment of the tap.
        /// </summary>
        public event ButtonCloseDownHandler ButtonCloseDown;
        public delegate void ButtonCloseDownHandler();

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
            sequence.Init("Close")
                .Add(delegate {
                    // Snaps to 0.8, then springs back to 1 over 1 s with elastic easing to give
                    // tap feedback.
                    scale = Vector3.one * 0.8f;
                })
                .ScaleToWithWait(this, Vector3.one, 1,
                    EaseType.easeOutElastic)
                .Add(delegate {
                    // The null check keeps a tap with no subscribers from throwing.
                    if (ButtonCloseDown != null) {
                        ButtonCloseDown();
                    }
                })
                .Run();
        }
    }
}

/*
 * Draggable juice can on the operation screen. Prepare picks its image from the juice number as
 * two digits. Perform stores the resting scale, places the can at its model position and registers
 * drag handlers. While the first pointer drags it, the can follows the pointer, lies on its side,
 * draws above the others and keeps the container's active slot set to the charge target under it.
 * On release the container reports whether the can was charged. Either way it returns upright to
 * its model position at sorting order 40, fading and shrinking away first if charged.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Models.Pavilion05.Entity;
using ZennoVik.Libraries;
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Operation
{
    public class Can : Image, IAssemblySprite
    {
        /// <summary>
        /// Model that supplies the juice type and the home position; the prepare check reports
        /// failure while it is null.
        /// </summary>
        public Models.Pavilion05.Entity.Can canType;
        /// <summary>
        /// Captured after base Perform, so the return tweens go back to the scale the can was laid
        /// out with.
        /// </summary>
        private Vector3 defaultScale;

        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (this.canType == null)
                {
                    return false;
                }

                // Example: juice value 3 gives image "03", and 12 gives "12".
                this.imageName = string.Format("{0:D2}", (int)this.canType.juice);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.defaultScale = this.scale;
            this.position = this.canType.position;

            this.AddEventHandler(EventTriggerType.Drag, this.OnDrag);
            this.AddEventHandler(EventTriggerType.EndDrag, this.OnEndDrag);
        }

        private void OnDrag(PointerEventData eventData)
        {
            // Pointer ids 1 and above are ignored, so only the first touch (id 0) moves the can.
            // Unity's mouse ids are negative, so mouse drags still pass.
            if (eventData.pointerId >= 1)
            {
                return;
            }

            var camera = Root.instance.GetComponentInChildren<Camera>();
            // The screen point is turned into a world point and its depth set to 0 before the can
            // moves there.
            var mousePosition = camera.ScreenToWorldPoint(eventData.position);
            mousePosition.z = 0f;

            this.rect.position = mousePosition;
            // Setting the world position can leave a depth in the anchored z, so it is zeroed to
            // keep the can on the canvas plane.
            this.rect.anchoredPosition3D = new Vector3(this.rect.anchoredPosition3D.x, this.rect.anchoredPosition3D.y, 0f);
            this.rotation = new Vector3(0f, 0f, 90f);
            // 41 marks the can as being dragged: OnEndDrag treats 40 or less as never dragged, and
            // both return paths set it back to 40.
            this.sortingOrder = 41;

            var results = new List<RaycastResult>();
            UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, results);
            if (results.Count > 0)
            {
                // Cleared before the scan, so it stays null when no charge target is hit; when
                // several are hit, the last one in raycast order wins.
                global::Assemblies.Pavilion05.Operation.Container.instance.nowActiveSlot = null;
                foreach (var result in results)
                {
                    if (result.gameObject.HasComponent<ChargeTarget>())
                    {
                        global::Assemblies.Pavilion05.Operation.Container.instance.nowActiveSlot = result.gameObject.GetComponent<ChargeTarget>().parentSlot;
                    }
                }
            }
            else
            {
                global::Assemblies.Pavilion05.Operation.Container.instance.nowActiveSlot = null;
            }
        }

        private void OnEndDrag(PointerEventData eventData)
        {
            // The can was never dragged, so there is nothing to release.
            if (this.sortingOrder <= 40)
            {
                return;
            }

            // Disabledになって多重リクエストが発生する可能性がある
            if (this.sequence.Exists("EndDrag"))
            {
                // The running return sequence is stopped and removed, so the new one below starts
                // from scratch.
                this.sequence.Load("EndDrag").StopImmediately();
                this.sequence.Remove("EndDrag");
            }

            // 充填出来たかどうか
            var isComplete = global::Assemblies.Pavilion05.Operation.Container.instance.ReleaseCan(this);
            if (isComplete)
            {
                // Charged path: the can fades to 0 and shrinks to zero over 1 s, waits 0.5 s, is
                // reset to home, then fades in and regrows over 0.5 s, about 2 s in all.
                this.sequence.InitOrLoad("EndDrag")
                    .AlphaTo(this, 0f, 1f, EaseType.linear)
                    .ScaleToWithWait(this, Vector3.zero, 1f, EaseType.linear)
                    .Wait(0.5f)
                    .Add(delegate()
                    {
                        this.position = this.canType.position;
                        this.rotation = new Vector3(0f, 0f, 0f);
                        this.sortingOrder = 40;
                    })
                    .AlphaTo(this, 1f, 0.5f, EaseType.linear)
                    .ScaleToWithWait(this, this.defaultScale, 0.5f, EaseType.linear)
                    .Run();
            }
            else
            {
                // Uncharged path: the can is reset to home at once, then after 0.5 s fades to full
                // and returns to its resting scale over 0.5 s.
                this.sequence.InitOrLoad("EndDrag")
                    .Add(delegate()
                    {
                        this.position = this.canType.position;
                        this.rotation = new Vector3(0f, 0f, 0f);
                        this.sortingOrder = 40;
                    })
                    .Wait(0.5f)
                    .AlphaTo(this, 1f, 0.5f, EaseType.linear)
                    .ScaleToWithWait(this, this.defaultScale, 0.5f, EaseType.linear)
                    .Run();
            }
        }
    }
}

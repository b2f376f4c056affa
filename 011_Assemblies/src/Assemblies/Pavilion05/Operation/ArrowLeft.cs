/*
 * Left arrow of the can selector. A pointer-down calls the parent's MoveLeft. A "Pump" sequence
 * waits 3 s, grows the arrow to 0.6 scale over 0.25 s, then shrinks it to 0.5 over 0.1 s. Each
 * pulse step is skipped once Stop has cleared eventReceivable. The parent must be assigned before
 * prepare runs.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using UnityEngine.EventSystems;
using ZennoVik.Tweens;
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Operation
{
    public class ArrowLeft : Image, IAssemblySprite
    {
        public CanSelector parent;

        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                // Without a parent the pointer handler would have nothing to call, so the prepare
                // check reports failure.
                if (this.parent == null)
                {
                    return false;
                }
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);

            sequence.InitOrLoad("Pump", true)
                .Wait(3f)
                .Add(delegate ()
                {
                    if (this.eventReceivable)
                    {
                        // The following 0.255 s wait is just longer than this 0.25 s tween, so the
                        // shrink starts only after the grow has ended.
                        this.ScaleTo(Vector3.one * 0.6f, 0.25f, EaseType.easeOutSine);
                    }
                })
                .Wait(0.255f)
                .Add(delegate ()
                {
                    if (this.eventReceivable)
                    {
                        this.ScaleTo(Vector3.one * 0.5f, 0.1f, EaseType.easeInSine);
                    }
                })
                .Wait(0.15f)
                .Run();
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Pressing forwards straight to the selector; this class keeps no position of its own.
            this.parent.MoveLeft();
        }

        /// <summary>
        /// Stop only clears eventReceivable; the pump steps read that flag, so later pulses are
        /// skipped.
        /// </summary>
        public void Stop()
        {
            this.eventReceivable = false;
        }
    }
}

/*
 * Next button on the result screen. Once areaRoot and parent are set, it scales in to full size
 * and loops a small pulse. A press disables further input, plays a sound and a bounce, then after
 * 0.5 s hides the result panel and calls areaRoot.ProcessPackageStart.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerResultButtonNext : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public MakeArea areaRoot;
        public MakeBurgerResultPanel parent;

        public MakeBurgerResultButtonNext()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {

                if(areaRoot == null || parent == null)
                {
                    return false;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

            // Grows to full size with an overshoot; the looping sequence that follows pulses to
            // 1.1 and back after each 2 s wait.
            ScaleTo(Vector3.one, 0.5f, EaseType.easeOutBack);

            sequence.InitOrLoad("Scaling", true).
                Wait(2).
                ScaleToWithWait(this, Vector3.one * 1.1f, 0.1f).
                ScaleToWithWait(this, Vector3.one, 0.1f).
                Run();
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Input is turned off first, so repeated taps cannot restart the sequence or start the
            // next step twice.
            eventReceivable = false;

            sequence.InitOrLoad("PointerDown").
                PlaySE("Pavilion06/Common/SE_order").
                ScaleToWithWait(this, Vector3.one * 1.1f, 0.15f, EaseType.easeOutBack).
                ScaleToWithWait(this, Vector3.one, 0.1f).
                Wait(0.5f).
                Add(() => {
                    // Hide destroys the result panel before ProcessPackageStart runs.
                    parent.Hide();
                    areaRoot.ProcessPackageStart();
                }).
                Run();
        }
    }
}

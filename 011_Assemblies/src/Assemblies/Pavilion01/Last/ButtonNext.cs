/*
 * Button on the final screen that starts another round at the shop. The tap removes its collider,
 * logs an event, stops any voice and runs the same press animation as the end button. It then sets
 * the Shop model's phase to ReserveBefore and swaps the Last Container for the Shop Container.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Last
{
    public class ButtonNext : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public ButtonNext()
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

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Taps are accepted only once base Perform has finished.
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Taken off at the start of the tap and not put back here.
            gameObject.RemoveComponent<BoxCollider>();

            FlurryManager.logEvent("Action:Tap:Pavilion01:Replay");

            ResourceLoader.instance.StopVoice();
            
            sequence.InitOrLoad("ReplayPavilion01", false)
                .PlaySE("Pavilion01/Common/SE_button")
                .Add(() =>
                {
                    // Shrinks to 0.8 at once so the next step can spring it back to full size over
                    // one second.
                    scale = new Vector3(.8f, .8f, .8f);
                })
                .ScaleToWithWait(this, new Vector3(1, 1, 1), 1f, EaseType.easeOutElastic)
                .Wait(.5f)
                .Add(() =>
                {
                    // Set before the swap so the Shop Container finds this phase when it is
                    // brought in.
                    Models.Pavilion01.Shop.instance.phase = Models.Pavilion01.Enumerates.ContainerShopPhase.ReserveBefore;
                    Root.instance.ToggleContainer<Pavilion01.Shop.Container, Container>();
                })
                .Run();
        }
    }
}

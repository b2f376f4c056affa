/*
 * Button on the final screen that returns to the Pavilion01 title. On tap it removes its collider,
 * logs an analytics event and stops any voice. It then plays a sound and an elastic scale-up from
 * 0.8 to 1 over one second, waits half a second more, and swaps the Last Container for the Title
 * Container.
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
    public class ButtonEnd : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public ButtonEnd()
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

            FlurryManager.logEvent("Action:Tap:Pavilion01:Advertise:Title");

            ResourceLoader.instance.StopVoice();

            sequence.InitOrLoad("FinishPavilion01", false)
                .PlaySE("Pavilion01/Common/SE_button")
                .Add(() =>
                {
                    scale = new Vector3(.8f, .8f, .8f);
                })
                .ScaleToWithWait(this, new Vector3(1, 1, 1), 1f, EaseType.easeOutElastic)
                .Wait(.5f)
                .Add(() =>
                {
                    // Container here is the Last Container of this namespace, the one being
                    // replaced; the swap runs about 1.5 s after the tap.
                    Root.instance.ToggleContainer<Pavilion01.Title.Container, Container>();
                })
                .Run();
        }
    }
}

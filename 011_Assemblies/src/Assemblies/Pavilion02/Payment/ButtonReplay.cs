/*
 * Replay button on the payment screen, with the same press animation as ButtonFinish. A press
 * disables input, logs a replay event, plays the button sound and springs from 0.8 to full scale
 * over one second. After half a second it sets the launch mode to Menu and calls Root's
 * ToggleContainer with Title.Container and Container. Show fades the button in and turns input
 * back on.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Containers;
using ZennoVik.Assemblies.Core.Dialogs;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using Models.Main;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion02.Payment
{
    public class ButtonReplay : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public ButtonReplay()
        {

        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // Applies the same half-height lift as ButtonFinish, once during preparation.
                position = new Vector2(position.x,
                    position.y + rect.sizeDelta.y / 2.0f);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Input is blocked before anything else, so a quick double tap neither logs the event
            // twice nor runs the sequence twice.
            eventReceivable = false;
            FlurryManager.logEvent("Action:Tap:Pavilion02:Replay");

            sequence.InitOrLoad("ReplayPavilion02", false)
            .PlaySE("Pavilion02/Common/SE_02_button")
            .Add(() => scale = new Vector3(0.8f, 0.8f, 0.8f))
            .ScaleToWithWait(this, new Vector3(1.0f, 1.0f, 1.0f), 1.0f, EaseType.easeOutElastic)
            .Wait(0.5f)
            .Add(() =>
            {
                SingletonMonoBehaviour<Top>.instance.launchMode = Top.LaunchMode.Menu;
                Root.instance.ToggleContainer<Title.Container, Container>();
            })
            .Run();
        }

        public void Show()
        {
            FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
            eventReceivable = true;
        }
    }
}

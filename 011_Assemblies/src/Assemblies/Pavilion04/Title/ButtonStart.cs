/*
 * The start button on the title screen. The Container calls Show to fade the button in and allow
 * input, then Pump to repeat a scale pulse. A press turns input off, flags the Container, logs a
 * tap event, stops the pulse and plays a squash-and-spring bounce. After that it sets the game
 * process to Welcome and switches from the title container to the reception container.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.Title {
    public partial class ButtonStart : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        #region delegates

        private static ZennoVik.Assemblies.Base.OnPrepareDelegate didPrepareViewDelegate = () => {

            return true;
        };

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(didPrepareViewDelegate);
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        public void Show() {

            sequence.Init("ShowStartButton")
                .FadeInWithWait(this, 0.5f, ZennoVik.Tweens.EaseType.easeOutSine)
                .Add(() => {

                    eventReceivable = true;
                })
                .Run();
        }

        public void Pump() {

            // Each cycle waits 1.5 s, grows to 1.1x over 0.5 s, waits 0.5 s, then shrinks back to
            // 1x over 0.25 s.
            sequence.InitOrLoad("PumpStartButton", true)
                .Wait(1.5f)
                .Add(() => {

                    ScaleTo(Vector3.one * 1.1f, 0.5f, ZennoVik.Tweens.EaseType.easeInOutSine);
                })
                .Wait(0.5f)
                .Add(() => {

                    ScaleTo(Vector3.one, 0.25f, ZennoVik.Tweens.EaseType.easeInOutSine);
                })
                .Run();
        }

        public void OnPointerDown(PointerEventData eventData) {

            eventReceivable = false;

            // The title Container's nowToggle flag is set before the switch sequence starts; the
            // shown Container only stores it.
            Container.instance.nowToggle = true;

            ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:04:Title:Start");

            // The pulse is stopped first so that its ScaleTo calls do not compete with the press
            // bounce below.
            if (sequence.Exists("PumpStartButton")) {

                sequence.Load("PumpStartButton").StopImmediately();
            }

            sequence.InitOrLoad("ShowReceptionScreen")
                .PlaySE("Pavilion04/Common/SE_button")
                .Add(() => {

                    // The button snaps to 0.8 and springs back to 1 over 1 s with elastic easing,
                    // then holds for 0.5 s before the scene switch.
                    scale = new Vector3(0.8f, 0.8f, 0.8f);
                })
                .ScaleToWithWait(this, new Vector3(1, 1, 1), 1, ZennoVik.Tweens.EaseType.easeOutElastic)
                .Wait(0.5f)
                .Add(() => {

                    // The Welcome process is set before ToggleContainer is called, in the same
                    // step.
                    Models.Pavilion04.GameData.instance.currentProcess = Models.Pavilion04.GameData.Process.Welcome;
                    Root.instance.ToggleContainer<Pavilion04.Reception.Container, Container>();
                })
                .Run();
        }
        #endregion
    }
}

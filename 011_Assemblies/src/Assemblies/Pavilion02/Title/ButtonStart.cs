using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Assemblies.Pavilion02.Order;
using Firebase.Analytics;

namespace Assemblies.Pavilion02.Title
{
    public class ButtonStart : Image, IAssemblySprite
    {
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

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        /// <summary>
        /// 表示
        /// </summary>
        public void Show()
        {
            // Taps are enabled only once the 0.5 second fade ends, so the button cannot be pressed
            // while still fading in.
            sequence.Init("ShowStartButton", false).
                FadeInWithWait(this, 0.5f, EaseType.easeOutSine).Add(() =>
                {
                    eventReceivable = true;
                }).
                Run();
        }

        /// <summary>
        /// ぽんぷ
        /// </summary>
        public void Pump()
        {
            // This loops: each 2-second cycle is a 1.5 second pause, then a 0.5 second swell to
            // 1.1 scale, then a 0.25 second shrink back to 1.
            sequence.InitOrLoad("PumpStartButton", true).
                Wait(1.5f).
                Add(() =>
                {
                    ScaleTo(Vector3.one * 1.1f, 0.5f, EaseType.easeInOutSine);
                }).
                Wait(0.5f).
                Add(() =>
                {
                    ScaleTo(Vector3.one, 0.25f, EaseType.easeInOutSine);
                }).
                Run();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Taps are never turned back on here, because the screen is about to switch to
            // ordering.
            eventReceivable = false;

            FlurryManager.logEvent("Action:Tap:Pavilion02:Title:Start");

            FirebaseAnalytics.LogEvent(
              "tap",
              new Parameter("pavilion", "gusto"),
              new Parameter("screen", "title"),
              new Parameter("item", "start"));

            // The looping pump is stopped first so its scaling cannot fight the press animation
            // below.
            if (sequence.Exists("PumpStartButton"))
            {
                sequence.Load("PumpStartButton").StopImmediately();
            }

            sequence.InitOrLoad("ShowOrderScreen", false).
                PlaySE("Pavilion02/Common/SE_02_button").Add(() =>
                {
                    // The scale snaps to 0.8 and then springs back to 1 over one second, giving a
                    // press-in bounce before the screen change.
                    scale = new Vector3(0.8f, 0.8f, 0.8f);
                }).
                ScaleToWithWait(this, new Vector3(1, 1, 1), 1.0f, EaseType.easeOutElastic).
                Wait(0.5f).Add(() =>
                {
                    // The switch happens 1.5 seconds after the press: 1.0 for the spring and 0.5
                    // of extra wait.
                    Root.instance.ToggleContainer<Assemblies.Pavilion02.Order.Container, Container>();
                }).
                Run();
        }
    }
}

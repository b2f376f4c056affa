/*
 * Drives a blinking cycle on an Animator and mirrors it on a set of components. OnEnable starts a
 * repeating sequence that sets the show or hide trigger after each BlinkPattern delay, and it
 * listens to the animation begin and end events. When the show clip begins, EnableComponents are
 * switched on; when the hide clip ends, they are switched off. A clip named in EndBlinkOnBegin
 * disables this script, which ends the cycle. Anim's GameObject needs a GeneralDispatcher for
 * these events.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;
using JalsaTia.Soltadex.Util;

namespace JalsaTia.Soltadex.Presentation.View.BloodVessel
{
    /// <summary>
    /// 点滅の管理を行う
    /// </summary>
    public class Blink : MonoBehaviour
    {
        /// <summary>
        /// These stay enabled from the start of the show clip until the end of the hide clip.
        /// </summary>
        public Behaviour[] EnableComponents;

        /// <summary>点滅周期</summary>
        public float[] BlinkPattern = {1.0f, 0.5f};

        /// <summary>アニメーションのキー BlinkPatternと数が一定じゃないとバグる</summary>
        public string[] AnimPattern = {"Show", "Hide"};

        /// <summary>Beginしたらブリンクをやめるアニメーションのキー</summary>
        public string[] EndBlinkOnBegin = {}; 

        public Animator Anim;

        private void OnEnable()
        {
            // The enabled flag is checked as each index arrives, so disabling the script ends the
            // sequence at its next step.
            Blink blinkScript = this.GetComponent<Blink>();
            // Delays run one after another. With {1.0, 0.5}, index 0 (show) fires after 1.0 s and
            // index 1 (hide) 0.5 s later, then the cycle repeats. Even indices show and odd ones hide.
            ObservableEx.Returns(this.BlinkPattern)
                .WithIndexed()
                .Select(it =>
                    Observable.Return(it.Index).Delay(TimeSpan.FromSeconds(it.Value)))
                .Concat()
                .RepeatUntilDisable(this)
                .TakeWhile(_ => blinkScript.enabled)
                .Subscribe(index =>
                    SetBlinkAnimation(index % 2 == 0));

            // Every subscription below ends on disable, and a new set is created each time the
            // script is enabled again, for example by Bacteria.Initialize.
            var eventDispatcher = this.Anim.GetComponent<UnityModule.AnimationEventDispatcher.GeneralDispatcher>();

            // Only the end of the AnimPattern[1] clip turns components off, so they remain on
            // while the hide clip plays.
            eventDispatcher.OnDispatchEndAsObservable()
                .Where(x => x.animatorClipInfo.clip.name == this.AnimPattern[1])
                .TakeUntilDisable(this)
                .Subscribe(_ => this.Switch(false))
                .AddTo(this);

            eventDispatcher.OnDispatchBeginAsObservable()
                .Where(x => x.animatorClipInfo.clip.name == this.AnimPattern[0])
                .TakeUntilDisable(this)
                .Subscribe(_ => this.Switch(true))
                .AddTo(this);

            // Disabling the script this way also stops the blink sequence through the TakeWhile
            // check above.
            eventDispatcher.OnDispatchBeginAsObservable()
                .Where(x => this.EndBlinkOnBegin.Contains(x.animatorClipInfo.clip.name))
                .TakeUntilDisable(this)
                .Subscribe(_ => this.GetComponent<Blink>().enabled = false)
                .AddTo(this);
        }

        /// <summary>
        /// アニメーションの状態を切り替える
        /// </summary>
        private void SetBlinkAnimation(bool enable)
        {
            // With BlinkPattern {1.0, 0.5, 0.5}, indices 0, 1 and 2 give show, hide, show, and the
            // repeat then begins again at show.
            string key = enable ? this.AnimPattern[0] : this.AnimPattern[1];

            this.Anim.SetTrigger(key);
        }

        private void Switch(bool enable)
        {
            // Every listed behaviour gets the same state; an empty array means the animation
            // events change nothing.
            foreach (var component in this.EnableComponents)
            {
                component.enabled = enable;
            }
        }
    }
}

/*
 * Drives the back button of the silhouette-duck sequence. A tap, throttled to one per second and
 * allowed only while CanPrev holds, stops and re-evaluates the current timeline's director, steps
 * the presenter back, and hides the button if no earlier step remains. The button hides when a new
 * step starts. After a non-final step finishes, it is shown and re-enabled only if stepping back
 * is possible. It shares the EventActivator singleton with the next and pause buttons.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDuck
{
    /// <summary>
    /// back
    /// </summary>
    public class ButtonPrev : UIBehaviour, IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        /// <summary>
        /// Every stream here is disposed with this component via AddTo. A new step hides the button
        /// only when it is active and CanPrev holds. A step back re-enables the button without
        /// changing its visibility. A finished step other than the last sets visibility from
        /// CanPrev and, if true, shows and then enables the button.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            
            // ボタンタップ
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1)) // 1秒はタップ出来ないようにする
                .Where(_ => this.GetPresenter().CanPrev<TimelineName.SilhouetteDuck>())
                .SelectMany(_ => ButtonViewExtension.TapAsObservable(this).First())
                .Subscribe(_ =>
                {
                    // Rewinding happens before Prev, so the director rewound is the one that is
                    // current before the presenter steps back.
                    RewindTimeline(this.GetPresenter().GetCurrentPlayableDirector());
                    this.GetPresenter().Prev<TimelineName.SilhouetteDuck>();
                    // CanPrev is read again after stepping back. If nothing lies before the new
                    // step, the button hides at once.
                    SetActiveByCanPrev(this.GetPresenter().CanPrev<TimelineName.SilhouetteDuck>());
                })
                .AddTo(this);

            // 次のシーケンスが始まったら
            this.GetPresenter().OnNextAsObservable<TimelineName.SilhouetteDuck>()
                .Where(_ => this.GetPresenter().CanPrev<TimelineName.SilhouetteDuck>() && this.gameObject.activeSelf)
                .Subscribe(_ => { ButtonViewExtension.Hide(this); }).AddTo(this);

            // 再生しているタイムラインシーケンスが戻されたとき
            this.GetPresenter().OnPrevAsObservable<TimelineName.SilhouetteDuck>()
                .Where(_ => this.GetPresenter().CanPrev<TimelineName.SilhouetteDuck>())
                .Subscribe(_ =>
                {
                    // ボタンの状態を待機状態に
                    this.EnableButton();
                })
                .AddTo(this);

            // シーケンス再生終了時
            this.GetPresenter().OnFinishAnimationAsObservable<TimelineName.SilhouetteDuck>()
                
                .Where(timelineName => timelineName != this.GetPresenter().GetLastTimelineName<TimelineName.SilhouetteDuck>())
                .Select(_ => this.GetPresenter().CanPrev<TimelineName.SilhouetteDuck>())
                .Subscribe(canPrev =>
                {
                    // ボタンの表示非表示を切り替える
                    this.SetActiveByCanPrev(canPrev);

                    // 戻れるのなら
                    if (canPrev)
                        ButtonViewExtension
                            .ShowAsObservable(this)
                            .Where(_ => canPrev)
                            .Subscribe(_ => this.EnableButton())
                            .AddTo(this);
                })
                .AddTo(this);

            // Hides the button at start. Unlike the next button's Init, this one leaves the shared
            // EventActivator untouched.
            this.Init();
        }

        private void Init()
        {
            // 最初は映らないようにしておく
            this.RegisterEventActivationHandler();
            // The finish handler shows the button again only when CanPrev holds.
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Stop halts the director, then Evaluate applies its playables once at the current time,
        /// so bound objects reflect that state without waiting for playback.
        /// </summary>
        private void RewindTimeline(PlayableDirector playableDirector)
        {
            playableDirector.Stop();
            playableDirector.Evaluate();
        }

        /// <summary>
        /// 引数に与えたbool値でこのオブジェクトの表示状態を変更する
        /// </summary>
        /// <param name="canPrev"></param>
        private void SetActiveByCanPrev(bool canPrev)
        {
            // While inactive, the button receives no pointer presses.
            this.gameObject.SetActive(canPrev);
        }

        /// <summary>
        /// ボタンを一定時間タップ出来ないように待機状態にする
        /// </summary>
        private void EnableButton()
        {
            // Follows the same order as the next button: the waiting state is set now, and the
            // shared EventActivator is activated 100 ms later.
            ButtonViewExtension.Wait(this);
            
            // 100ms後にボタンの状態を更新
            Observable.Timer(TimeSpan.FromMilliseconds(100f))
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);
        }
    }
}

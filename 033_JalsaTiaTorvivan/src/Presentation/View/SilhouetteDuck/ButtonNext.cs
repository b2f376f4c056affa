/*
 * Drives the advance button of the silhouette-duck timeline sequence, keeping its visibility,
 * sprite and enabled state in step with the shared presenter's events. A tap passes a one-second
 * throttle, a CanNext check and the tap animation before the presenter is told to advance. When a
 * step starts, the button hides and swaps its sprite. When a non-final step finishes or the
 * sequence is stepped back, the button is shown only if CanNext holds. Readiness is signalled
 * through the shared EventActivator singleton, which this button switches off at start and
 * switches on 100 ms after each EnableButton.
 */
using System;
using CAFU.Music.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDuck
{
    /// <summary>
    /// next
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class ButtonNext : UIBehaviour, IButtonView
    {
        /// <summary>
        /// SetButtonSprite uses the light sprite for this timeline step and the normal next sprite
        /// for every other step.
        /// </summary>
        private const TimelineName.SilhouetteDuck SHOW_LIGHT_BUTTON_SPRITE_STEP = TimelineName.SilhouetteDuck.ShowStep1;

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        #region Inspector phase

#pragma warning disable 0414
        /// <summary>
        /// Both sprites are assigned in the Inspector, and SetButtonSprite chooses between them
        /// whenever a step starts or the sequence is stepped back.
        /// </summary>
        [SerializeField] private Sprite nextButtonSprite;
        [SerializeField] private Sprite lightButtonSprite;
#pragma warning restore 0414

        private Sprite NextButtonSprite => nextButtonSprite;
        private Sprite LightButtonSprite => lightButtonSprite;

        #endregion

        #region MonoBehaviour

        /// <summary>
        /// Four chains are wired here, each disposed with this component via AddTo. A pointer press
        /// goes through ThrottleFirst, so only the first press in a one-second window counts; it
        /// then needs CanNext and waits for the first emission of the tap animation before Next is
        /// called. On OnNext the button hides, and the sprite is swapped only after the hide emits,
        /// so the change stays unseen. On OnPrev, visibility follows CanNext. On a finished step
        /// other than the last, visibility also follows CanNext, and the button is shown and then
        /// enabled.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // ボタンタップ
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1)) // 1秒はタップ出来ないようにする
                .Where(_ => this.GetPresenter().CanNext<TimelineName.SilhouetteDuck>())
                .SelectMany(_ => ButtonViewExtension.TapAsObservable(this).First())
                .Subscribe(presenter => this.GetPresenter().Next<TimelineName.SilhouetteDuck>())
                .AddTo(this);

            // 次のアニメーション開始時
            this.GetPresenter().OnNextAsObservable<TimelineName.SilhouetteDuck>()
                .Subscribe(_ =>
                    {
                        // ボタン非表示
                        ButtonViewExtension.HideAsObservable(this).Subscribe(x =>
                        {
                            // ボタンのスプライトを変更
                            SetButtonSprite(
                                this.GetPresenter()
                                    .GetCurrentTimelineName<TimelineName.SilhouetteDuck>());
                        })
                        .AddTo(this);
                    })
                .AddTo(this);

            // 再生しているタイムラインシーケンスが戻されたとき
            this.GetPresenter().OnPrevAsObservable<TimelineName.SilhouetteDuck>()
                .Select(_ => this.GetPresenter().CanNext<TimelineName.SilhouetteDuck>())
                .Subscribe(canNext =>
                {
                    // ボタンの表示非表示を切り替える
                    this.SetActiveByCanNext(canNext);
                    // 次へ進めるのなら
                    if (canNext)
                    {
                        // ボタンの状態を待機状態に
                        this.EnableButton();
                        // ボタンのスプライトを変更
                        this.SetButtonSprite(this.GetPresenter().GetCurrentTimelineName<TimelineName.SilhouetteDuck>());
                    }
                })
                .AddTo(this);

            // シーケンス再生終了時
            this.GetPresenter().OnFinishAnimationAsObservable<TimelineName.SilhouetteDuck>()
                .Where(timelineName => timelineName != this.GetPresenter().GetLastTimelineName<TimelineName.SilhouetteDuck>())
                .Select(_ => this.GetPresenter().CanNext<TimelineName.SilhouetteDuck>())
                .Subscribe(canNext =>
                {
                    // ボタンの表示非表示を切り替える
                    this.SetActiveByCanNext(canNext);

                    // 次へ進めるのなら
                    if (canNext)
                        ButtonViewExtension
                            .ShowAsObservable(this)
                            .Where(_ => canNext)
                            .Subscribe(_ => this.EnableButton())
                            .AddTo(this);
                })
                .AddTo(this);

            // Init runs after every subscription is in place, so the button starts hidden but
            // still receives the presenter events that later reactivate it.
            this.Init();
        }

        #endregion

        private void Init()
        {
            // 最初は映らないようにしておく
            this.RegisterEventActivationHandler();
            // Stays hidden until a non-final step finishes or a step back makes advancing
            // possible.
            this.gameObject.SetActive(false);
            // Switches off the shared EventActivator. EnableButton here, EnableButton in the prev
            // button, and the pause button's Resume switch it back on.
            Singleton<EventActivator>.Instance.Deactivate();
        }

        /// <summary>
        /// ボタンのSpriteを変更する
        /// </summary>
        /// <param name="currentTimelineName"></param>
        private void SetButtonSprite(TimelineName.SilhouetteDuck currentTimelineName)
        {
            // The RequireComponent attribute on the class ensures this Image exists.
            var image = this.GetComponent<Image>();

            // 影絵開始時は、歌のライトのSpriteにする
            image.sprite = currentTimelineName == SHOW_LIGHT_BUTTON_SPRITE_STEP ? this.LightButtonSprite : this.NextButtonSprite;
        }

        /// <summary>
        /// 引数に与えたbool値でこのオブジェクトの表示非表示を設定する
        /// </summary>
        /// <param name="canNext"></param>
        private void SetActiveByCanNext(bool canNext)
        {
            // While the GameObject is inactive, its pointer-down stream receives no presses.
            this.gameObject.SetActive(canNext);
        }

        /// <summary>
        /// ボタンを一定時間タップ出来ないように待機状態にする
        /// </summary>
        private void EnableButton()
        {
            // Wait puts the button into its waiting state at once. The shared EventActivator is
            // activated 100 ms later, on a timer tied to this component's lifetime.
            ButtonViewExtension.Wait(this);
            
            // 100ms後にボタンの状態を更新
            Observable.Timer(TimeSpan.FromMilliseconds(100f))
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);
        }
    }
}

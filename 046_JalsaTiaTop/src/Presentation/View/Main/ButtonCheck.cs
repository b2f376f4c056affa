/*
 * Shows a banner button on the Main scene. It loads a banner model, shows the banner icon with a
 * Show animation that then moves to Wait, and opens the title advertise scene on a throttled
 * press. Banner resources are released when the object is destroyed. If loading fails, the button
 * removes itself. A notification check runs a fixed delay after the banner appears.
 */
#region

using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

#endregion

namespace JalsaTia.Top.Presentation.View.Main
{
    /// <summary>
    ///     Button view for Main scene
    /// </summary>
    public class ButtonCheck : UIBehaviour, IView
    {
        #region Constants

        /// <summary>
        ///     TriggerName show
        /// </summary>
        private const string TriggerNameShow = "Show";

        /// <summary>
        ///     TriggerName wait
        /// </summary>
        private const string TriggerNameWait = "Wait";

        /// <summary>
        ///     Duration seconds enabling to input
        /// </summary>
        private const float DurationSecondsActivateButton = 1.0f;

        /// <summary>
        /// 遷移してから通報が更新されるまでの時間 (日付が変わると 1人/時間 増加することから、一応余裕を見ておいて 2秒くらいに設定しておく)
        /// </summary>
        private const double DelaySecondsToDisplayNotification = 2.0f;
        #endregion Constants

        #region Life Cycles

        /// <summary>
        ///     OnStart event
        /// </summary>
        protected override void Start()
        {
            // The activation handler is registered once here, before loading, and again in the
            // success handler, after the banner has loaded.
            base.Start();

            // 入力可能かチェックできるのはちゃんと初期化できてからなので、最初は無効になっているようにする
            this.RegisterEventActivationHandler();

            // Button画像はBannerModelから取る
            this.GetPresenter().GetBannerModelAsObservable()
                .Do(bannerModel =>
                {
                    // The unload hook is attached before LoadAsObservable starts. The model is
                    // unloaded on destroy even if its load never completes.
                    this.OnDestroyAsObservable().Subscribe(_ => { bannerModel.Unload(); });
                })
                .SelectMany(bannerModel => bannerModel.LoadAsObservable().Take(1))
                .Subscribe(bannerModel =>
                {
                    // Input handling is wired only after a successful load, so a failed or pending
                    // load never reacts to presses.
                    this.RegisterEventActivationHandler();
                    
                    // Touched Event
                    this.RegisterOnPointerDown();
                    
                    // テクスチャをセットしてアニメーション開始
                    GetComponent<RawImage>().texture = bannerModel.Icon.Value;
                    // Starts the Show animation. When a dispatched animation event ends with the
                    // clip named Show, the handler at the end of Start fires the Wait trigger.
                    GetComponent<Animator>().SetTrigger(TriggerNameShow);

                    // テクスチャ解放処理
                    this.OnDestroyAsObservable().Subscribe(_ => { Destroy(bannerModel.Icon.Value); });

                    // 出る処理終了軸
                    Observable.Timer(TimeSpan.FromSeconds(DelaySecondsToDisplayNotification)).Subscribe(_ =>
                    {
                        // Runs 2 seconds after the banner appears. The timer is tied to this
                        // object, so destroying the button first cancels the notification check.
                        this.GetPresenter().ShowNotificationIfNeeded(bannerModel.Id);
                    }).AddTo(this);
                }, exception =>
                {
                    // BannerModelのロードに失敗した場合、バナーを非表示にする
                    Destroy(this.gameObject);
                }).AddTo(this);

            // AnimationがShowなら、Waitアニメーションに遷移
            this.GetComponent<global::UnityModule.AnimationEventDispatcher.GeneralDispatcher>()
                .OnDispatchEndAsObservable()
                .Where(animationEvent => animationEvent.animatorClipInfo.clip.name == TriggerNameShow)
                .Subscribe(_ => { GetComponent<Animator>().SetTrigger(TriggerNameWait); }).AddTo(this);
        }
            
        /// <summary>
        /// Touchで呼び出されるメソッド
        /// </summary>
        private void RegisterOnPointerDown()
        {
            // ThrottleFirst passes the first press and ignores any others within 1 second. For
            // presses at 0 s, 0.4 s and 1.2 s, only 0 s and 1.2 s play the sound and load the
            // advertise scene.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DurationSecondsActivateButton))
                .Subscribe(_ =>
                {
                    this.GetComponent<AudioSource>().Play();
                    this.GetPresenter().LoadTitleAdvertiseScene();
                }).AddTo(this);
        }

        #endregion Life Cycles
    }
}

/*
 * Shows the title screen's movie banner and handles taps on it. For each movie banner model from
 * the presenter, the icon is loaded, set on the RawImage, and the Show animation is triggered.
 * Taps are ignored until the presenter's BannerMovieEnabled flag is on; the title controller sets
 * that flag when the Show timeline's behaviour stops. An accepted tap plays the attached
 * AudioSource and notifies the presenter, at most once per second.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// タイトル画面の動画バナーを管理するクラス
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class BannerMovie : UIBehaviour, IView
    {
        /// <summary>
        /// 表示する際のトリガー名
        /// </summary>
        private static readonly string TRIGGER_NAME_SHOW = "Show";

        /// <summary>
        /// ボタン有効化するまでの時間
        /// </summary>
        private static readonly float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            this.StartObservingGetMovieBannerModel();
            this.StartObservingOnPointerDown();
        }

        /// <summary>
        /// 動画バナーのモデルを監視を開始する
        /// </summary>
        private void StartObservingGetMovieBannerModel()
        {
            this.GetPresenter().GetMovieBannerModelAsObservable()
                .SelectMany(model =>
                {
                    // The stream emits the loaded texture itself rather than the model, so the
                    // subscriber below receives a Texture.
                    return model.LoadIconAsObservable();
                })
                .Subscribe(texture =>
                {
                    this.GetComponent<RawImage>().texture = texture;

                    // アニメーションで動画広告のバナーを表示する
                    this.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                });
        }

        /// <summary>
        /// タップしたイベントを監視を開始する
        /// </summary>
        private void StartObservingOnPointerDown()
        {
            // The Where runs before ThrottleFirst, so taps made while the banner is disabled do
            // not open the one-second window.
            this.OnPointerDownAsObservable()
                .Where(_ =>
                {
                    return this.GetPresenter().BannerMovieEnabled;
                })
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ =>
                {
                    // RequireComponent on the class guarantees this AudioSource exists.
                    this.GetComponent<AudioSource>().Play();
                    this.GetPresenter().OnTapMovieBanner();
                });
        }
    }
}

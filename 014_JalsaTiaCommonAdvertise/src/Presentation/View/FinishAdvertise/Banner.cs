/*
 * Shows the finish scene's banner once the presenter delivers a banner model. The image and sound
 * load side by side; then the texture is set, the show animation is triggered and the clip plays
 * half a second later. A pointer press plays the tap sound and passes the tap to the presenter.
 * The presenter is reached through the scene controller's singleton instance, so that controller
 * has to exist when Start runs.
 */
using System;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Common.Advertise.Presentation.View.FinishAdvertise
{
    public class Banner : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        private const string TRIGGER_NAME_SHOW = "Show";
        /// <summary>
        /// Seconds the banner sound waits, passed to PlayDelayed, so it starts after the show
        /// trigger.
        /// </summary>
        private const float SOUND_DELAY_DURATION = 0.5f;

        [SerializeField]
        private RawImage bannerRawImage;

        [SerializeField]
        private Animator bannerAnimator;

        [SerializeField]
        private AudioSource tapSoundAudioSource;

        [SerializeField]
        private AudioSource bannerSoundAudioSource;

        private RawImage BannerRawImage => this.bannerRawImage;
        private Animator BannerAnimator => this.bannerAnimator;
        private AudioSource TapSoundAudioSource => this.tapSoundAudioSource;
        private AudioSource BannerSoundAudioSource => this.bannerSoundAudioSource;

        protected override void Start()
        {
            // FinishAdvertiseScene が表示されているかどうか
            this.RegisterEventActivationHandler(true);

            // バナー情報ロード後、バナー画像の表示
            this.GetPresenter().GetOrderModelAsObservable()
                .SelectMany(x => x.LoadImageAsObservable().Zip(x.LoadSoundAsObservable(), (texture, audioClip) =>
                    {
                        // Zip pairs the first texture with the first clip, so nothing is shown
                        // until both loads have emitted. If either load completes without a value,
                        // the pair is never produced.
                        return new Tuple<Texture, AudioClip>(texture, audioClip);
                    }))
                .Subscribe(result =>
                {
                    // A null texture or an unassigned component skips the display and the view
                    // log. The sound check below still runs on its own.
                    if (result.Item1 != null && this.BannerRawImage != null && this.BannerAnimator != null)
                    {
                        // バナー表示時の「バナー閲覧数」ログ送信
                        this.GetPresenter().LogEventShowBanner();
                        // バナー表示
                        this.BannerRawImage.texture = result.Item1;
                        this.BannerAnimator.SetTrigger(TRIGGER_NAME_SHOW);
                    }

                    // The clip plays only when one was loaded and a banner audio source is
                    // assigned.
                    if (result.Item2 != null && this.BannerSoundAudioSource != null)
                    {
                        // サウンド再生
                        this.BannerSoundAudioSource.clip = result.Item2;
                        this.BannerSoundAudioSource.PlayDelayed(SOUND_DELAY_DURATION);
                    }
                });

            // バナークリック時の処理
            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    // タップ音再生
                    this.TapSoundAudioSource.Play();
                    // The tap sound starts before the presenter handles the tap.
                    this.GetPresenter().OnBannerClick();
                });
        }
    }
}

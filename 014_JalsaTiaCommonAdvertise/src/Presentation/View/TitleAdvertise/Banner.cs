/*
 * Shows the title scene's banner from a model the presenter has already loaded. Unlike the finish
 * scene, it reads the cached texture and clip once in Start instead of subscribing to loads. A
 * present texture is displayed with the show animation and logged as a view, and a present clip
 * plays after half a second. A pointer press plays the tap sound and passes the tap to the
 * presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Common.Advertise.Presentation.View.TitleAdvertise
{
    public class Banner : UIBehaviour, IView
    {
        private const string TRIGGER_NAME_SHOW = "Show";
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
            // The model is expected to be loaded already. Its Image and Sound subjects are read
            // only for their current values, so a texture or clip that arrives later is not shown.
            var bannerModel = this.GetPresenter().GetLoadedBannerModel();

            // A null texture or an unassigned component skips the display and the view log, while
            // the sound check below still runs.
            if (bannerModel.Image.Value != null && this.BannerRawImage != null && this.BannerAnimator != null)
            {
                // バナー表示時の「バナー閲覧数」ログ送信
                this.GetPresenter().LogEventShowBanner();
                // バナー表示
                this.BannerRawImage.texture = bannerModel.Image.Value;
                this.BannerAnimator.SetTrigger(TRIGGER_NAME_SHOW);
            }

            if (bannerModel.Sound.Value != null && this.BannerSoundAudioSource != null)
            {
                // サウンド再生
                this.BannerSoundAudioSource.clip = bannerModel.Sound.Value;
                this.BannerSoundAudioSource.PlayDelayed(SOUND_DELAY_DURATION);
            }

            // バナークリック時の処理
            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    // タップ音再生
                    this.TapSoundAudioSource.Play();
                    this.GetPresenter().OnBannerClick();
                });
        }
    }
}

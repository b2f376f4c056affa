/*
 * Shows a movie banner on the menu and reacts to taps on it. For each model the presenter emits,
 * the icon is loaded and set as the RawImage texture, then the Show trigger animates the banner
 * in. Taps play a sound and call the presenter's OnTapMovieBanner, but only while
 * BannerMovieEnabled is true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Transition;
using CAFU.Core.Presentation.View;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Menu {
    [RequireComponent(typeof(AudioSource))]
    public class BannerMovie : UIBehaviour, IView {

        // 変数
        private static readonly string TRIGGER_NAME_SHOW = "Show";
        private static readonly float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        // public・protectedメソッド
        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            this.StartObservingGetMovieBannerModel();
            this.StartObservingOnPointerDown();
        }

        private void StartObservingGetMovieBannerModel() {
            this.GetPresenter().GetMovieBannerModelAsObservable()
                .SelectMany((model) => {
                    return model.LoadIconAsObservable();
                })
                .Subscribe((texture) => {
                    this.GetComponent<RawImage>().texture = texture;
                    this.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                });
        }

        private void StartObservingOnPointerDown() {
            // The enabled check runs before the throttle, so a tap while the banner is disabled
            // does not start a quiet window; with taps at 0 s, 0.5 s and 1.2 s, the first and
            // third get through.
            this.OnPointerDownAsObservable()
                .Where((_) => this.GetPresenter().BannerMovieEnabled )
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON)) // 二重押し防止のため、一定時間無視する
                .Subscribe((_) => {
                    this.GetComponent<AudioSource>().Play();
                    this.GetPresenter().OnTapMovieBanner();
                });
        }
    }
}

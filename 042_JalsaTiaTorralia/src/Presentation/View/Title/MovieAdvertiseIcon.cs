/*
 * Shows the title screen's movie advertisement icon once its texture loads; a press plays this
 * object's audio and forwards the click to the presenter.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  [RequireComponent(typeof(AudioSource))]
  public class MovieAdvertiseIcon : UIBehaviour, IView
  {
    private const string TRIGGER_NAME_SHOW = "Show";
    private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

    protected override void Start()
    {
      base.Start();

      this.StartObservingGetBannerModel();
    }

    private void StartObservingGetBannerModel()
    {
      // Each emitted movie banner model has its icon loaded, after which the RawImage is enabled,
      // given the texture and sent the Show trigger.
      this.GetPresenter().GetMovieBannerModelAsObservable()
          .SelectMany((IBannerModel bannerModel) =>
          {
            return bannerModel.LoadIconAsObservable();
          })
          .Subscribe((Texture texture) =>
          {
            this.GetComponent<RawImage>().enabled = true;

            this.GetComponent<RawImage>().texture = texture;
            this.GetComponent<Animator>().SetTrigger(MovieAdvertiseIcon.TRIGGER_NAME_SHOW);
          });

      // Where runs before ThrottleFirst, so only accepted presses start the one-second window:
      // accepted presses at 0 s and 0.5 s give one click, while presses at 0 s and 1.2 s give two.
      this.OnPointerDownAsObservable()
          .Where(_ => this.GetPresenter().ButtonAdvertiseEnabled)
          .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
          .Subscribe(_ =>
          {
            //動画を再生
            this.GetComponent<AudioSource>().Play();

            //クリック処理
            this.GetPresenter().PerformMovieBannerClick();
          });
    }

  }
}

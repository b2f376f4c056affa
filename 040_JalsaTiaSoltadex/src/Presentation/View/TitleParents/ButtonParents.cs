/*
 * Parents button that opens an external link through TitleParentsPresenter, with a parental gate
 * in front of it on iOS.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.View.TitleParents
{
  public class ButtonParents : UIBehaviour, IButtonView
  {
    /// <summary>
    /// Presses count only at full opacity and are throttled to one per second. Each completed tap
    /// first reports itself to the presenter and then opens the link.
    /// </summary>
    private void Start()
    {
      // タップで押したとき
      this.OnPointerDownAsObservable()
        .Where(_ => GetComponent<Image>().color.a >= 1)
        .ThrottleFirst(TimeSpan.FromSeconds(1))
        .SelectMany(_ => this.TapAsObservable(withSound: true, handleEventActivation: false).Take(1))
        .Subscribe(_ =>
        {
           var presenter = this.GetPresenter<Presenter.TitleParentsPresenter>();
           presenter.OnButtonParentsTapped();

            // OSがIPhoneのみForParentalGateを使用
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
              // On iPhone the link opens only from the first callback passed to the gate, and the
              // second callback is empty. The gate also receives the pavilion name and the scene
              // name.
              this.GetPresenter<IParentalGateControllablePresenter>()
                .OpenParentalGate(() => presenter.OpenExternalLinkURL(), () => { },
                  FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.GetPavilionName(),
                  this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName);
            }
            else
            {
              presenter.OpenExternalLinkURL();
            }
        })
        .AddTo(this);
    }
  }
}

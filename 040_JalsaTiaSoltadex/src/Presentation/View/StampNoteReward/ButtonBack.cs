using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.StampNoteReward
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        private void Start()
        {
            transform.RegisterEventActivationHandler(true);

            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).First())
                .TakeUntilDisable(this)
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back");
                    ShowStamp();
                }).AddTo(this);

#if UNITY_ANDROID
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(1.0f))
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back_android");
                    ShowStamp();
                })
                .AddTo(this);
#endif
        }

        private void ShowStamp()
        {
            var presenter = this.GetPresenter<StampNoteRewardPresenter>();
            presenter.FinishScene();
        }
    }
}

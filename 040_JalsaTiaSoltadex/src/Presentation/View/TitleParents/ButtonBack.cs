/*
 * Back button on the parents screen. A touch or the Escape key logs a tap to analytics and calls
 * FinishScene on TitleParentsPresenter.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.View.TitleParents
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        
        /// <summary>
        /// The touch path takes only the first fully opaque press, so it can fire once, and its tap
        /// uses handleEventActivation false. The Escape path has no opacity check, is throttled to
        /// one press per second and passes handleEventActivation true.
        /// </summary>
        private void Start()
        {
            // タップで押したとき
            this.OnPointerDownAsObservable()
                .Where(_ => GetComponent<Image>().color.a >= 1)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(withSound: true, handleEventActivation: false).Take(1))
                .Subscribe(_ =>
                {
                    // 解析
                    FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back");

                    // The two paths differ only in the analytics label: "back" for touch and
                    // "back_android" for Escape.
                    this.GetPresenter<TitleParentsPresenter>().FinishScene();
                })
                .AddTo(this);

            // backキー押下
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(withSound: true, handleEventActivation: true).Take(1))
                .Subscribe(_ =>
                {
                    // 解析
                    FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back_android");

                    this.GetPresenter<TitleParentsPresenter>().FinishScene();
                })
                .AddTo(this);
        }
    }
}

/*
 * Back button for the skill list screen: a pointer press or the Escape key leads to the
 * presenter's OnTapButtonBack, and the tap is logged to analytics first. Each path sends its
 * trigger through a one-second ThrottleFirst and then waits for the first value from
 * TapAsObservable before acting. GetPresenter resolves through the imported SkillList
 * ViewExtension to the SkillListPresenter of the scene Controller, so that Controller must exist
 * when these handlers run.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using Presentation.View.SkillList;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using Object = UnityEngine.Object;

namespace JalsaTia.Dalrevel.Presentation.View.SkillList
{
    public class ButtonBack : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            StartObservingPointerDown();
            StartObservingKeyDown();
        }

        private void StartObservingPointerDown()
        {
            // With presses at 0.0s, 0.4s and 1.2s, only the first and the third get through. AddTo
            // ties the subscription to this component's lifetime.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1.0f))
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");
                    this.GetPresenter().OnTapButtonBack();
                }).AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // Take(1) comes before SelectMany, so only the first Escape press that passes the
            // throttle is acted on. Every later press is dropped for the life of this view.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .ThrottleFirst(TimeSpan.FromSeconds(1.0f))
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
                    this.GetPresenter().OnTapButtonBack();
                }).AddTo(this);
        }
    }
}

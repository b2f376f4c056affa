/*
 * Title screen button that first registers the event-activation handler. After that, each pointer
 * press leads to the presenter's OnTapButtonSkill once TapAsObservable yields a value, and the tap
 * is logged under "skill" first.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.View.Title
{
    public class ButtonSkill : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            // There is no throttle here, so every pointer press opens its own one-value wait on
            // TapAsObservable. AddTo ends the subscription together with this component.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "skill");
                    this.GetPresenter().OnTapButtonSkill();
                })
                .AddTo(this);
        }

    }
}

/*
 * Title screen start button. Start runs base.Start, registers the event-activation handler and
 * calls Wait, and only then subscribes. After that, a pointer press leads to the presenter's
 * OnTapButtonStart once TapAsObservable yields a value, with the tap logged under "start" first.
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
    public class ButtonStart : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            this.Wait();
            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            // Presses are not throttled, but each one takes only the first tap value. So one press
            // produces at most one analytics event and one OnTapButtonStart call.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "start");
                    this.GetPresenter().OnTapButtonStart();
                })
                .AddTo(this);
        }
    }
}

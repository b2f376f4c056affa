/*
 * Next-page button for the store pages. A press moves to the next page through the presenter. The
 * button's Image is hidden once the page reaches PAGE_COUNT, and it is shown again when a page
 * change reports a page below that.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using System;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.View.TitleStore
{
    public class ButtonNext : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 0.8f;
        private const int PAGE_COUNT = 3;

        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingOnPointerDown();
            StartObservingOnPageChange();
        }

        private void StartObservingOnPointerDown()
        {
            // OnTapButtonNext runs inside Do as soon as a press passes the 0.8-second throttle,
            // before the tap value arrives. The visibility check that follows therefore reads the
            // page that call produced.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Do(_ =>
                {
                    this.GetPresenter().OnTapButtonNext();
                })
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: false).Take(1))
                .Subscribe(_ =>
                {
                    // With PAGE_COUNT at 3, page 2 keeps the image enabled and page 3 disables it.
                    GetComponent<Image>().enabled = this.GetPresenter().GetPage() < PAGE_COUNT;
                }).AddTo(this);
        }

        private void StartObservingOnPageChange()
        {
            this.GetPresenter().OnPageChangeObservable()
                .Where(page => page < PAGE_COUNT)
                .Subscribe(_ =>
                    GetComponent<Image>().enabled = true
                ).AddTo(this);
        }
    }
}

/*
 * Image-based button that turns the pager forward on a tap. Each tap logs a page_next event under
 * the presenter's analytics scene name, then asks the pager presenter for the next page. A
 * pointer-down opens a wait for one tap, and further pointer-downs within a second are dropped, so
 * rapid tapping turns at most one page per second.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Pager.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Common.ButtonPager.Presentation.View
{
    [RequireComponent(typeof(Image))]
    public class ButtonPagerNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(includeChildren: true); // view becomes active

            // ThrottleFirst passes the first pointer-down and drops others for 1000 ms; a down at
            // 0 ms and another at 400 ms give one page turn, via FirstOrDefault on the tap.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromMilliseconds(1000))
                .SelectMany(_ => this.TapAsObservable().FirstOrDefault())
                .Subscribe(_ =>
                {
                    // The tap is logged before the page changes.
                    OnTapped();
                    Next();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 次ページ
        /// </summary>
        public void Next()
        {
            this.GetPresenter<IPagerPresenter>().GoToNextPage();
        }

        #region Tap

        public void OnTapped()
        {
            JalsaTia.Soltadex.Util.FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "page_next");
        }

        #endregion
    }
}

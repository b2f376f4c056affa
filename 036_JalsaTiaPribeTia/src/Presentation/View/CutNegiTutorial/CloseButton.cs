/*
 * Closes the tutorial on a tap or on the Escape key, logging an analytics tap event first. Start
 * registers with the event activation handler and hides the button if the tutorial has not been
 * watched; the button is shown again when the Show timeline stops. Each close path accepts one
 * request: a pointer-down followed by a tap, or Escape followed by a tap.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiTutorial
{
    /// <summary>
    /// 閉じるボタンビュー
    /// </summary>
    public class CloseButton : UIBehaviour, IButtonView
    {
        #region Properties
        private Image Image { get; set; }
        #endregion

        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler();

            Image = GetComponent<Image>();

            //   チュートリアル未視聴の場合は、非表示にしておく
            if (!this.GetPresenter().GetWatchedTutorial())
            {
                // Deactivating here does not stop the rest of Start, so the subscriptions below
                // are still created and the timeline-stop handler can bring the button back.
                gameObject.SetActive(false);
            }

            // Only the first pointer-down and its first tap are used, which guards against
            // repeated close requests.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<PribeTia.Utilty.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close");

                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
            
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ =>
                {
                    // Escape counts only while the image accepts raycasts and the object is
                    // active, so it is ignored while the button is hidden.
                    return Image.raycastTarget && gameObject.activeSelf;
                })
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<PribeTia.Utilty.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close_android");

                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
            
            CAFU.Timeline.Presentation.Presenter.TimelinePresenterExtension.GetPlayableDirector(this.GetPresenter(), TimelineName.CutNegiTutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    gameObject.SetActive(true);
                })
                .AddTo(this);
        }
    }
}

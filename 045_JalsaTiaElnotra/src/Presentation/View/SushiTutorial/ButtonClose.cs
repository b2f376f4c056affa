/*
 * Close button for the sushi tutorial. At Start it is hidden when the presenter reports the
 * tutorial as unwatched, and it is shown again when the Tutorial timeline's behaviour stops. A
 * pointer-down or the Android back key each lead, through TapAsObservable, to an analytics tap
 * event and the presenter's close handler. Each of the two input paths accepts only its first
 * trigger.
 */
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.SushiTutorial
{
    /// <summary>
    /// 「閉じる」ボタンのビュー
    /// </summary>
    public class ButtonClose : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Androidのバックキー
        /// </summary>
        private const KeyCode KEYCODE_ANDROID_BACK = KeyCode.Escape;

        /// <summary>
        /// Cached in Start; the back-key filter reads its raycastTarget to tell whether the button
        /// currently accepts touches.
        /// </summary>
        private Image Image { get; set; }

        protected override void Start()
        {
            base.Start();
            this.Image = this.GetComponent<Image>();

            var presenter = this.GetPresenter();

            // The subscription at the end of Start reactivates the object, so the button stays off
            // until the tutorial timeline stops.
            if (presenter.GetWatchedTutorial() == false)
            {
                this.gameObject.SetActive(false);
            }

            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ =>
                {
                    return this.TapAsObservable();
                })
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap("sushi_tutorial", "close");
                    presenter.OnPointerDownButtonClose();
                });

            // The filter rejects presses while the object is inactive or not raycastable. Take(1)
            // counts only presses that pass the filter, so early presses do not use up the single
            // close.
            this.OnKeyDownAsObservable(KEYCODE_ANDROID_BACK)
                .Where(_ =>
                {
                    return this.gameObject.activeSelf && this.Image.raycastTarget == true;
                })
                .Take(1)
                .SelectMany(_ =>
                {
                    return this.TapAsObservable();
                })
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap("sushi_tutorial", "close_android");
                    presenter.OnPointerDownButtonClose();
                });

            // Stopping the tutorial timeline reactivates the button whether or not it was hidden
            // above.
            presenter.GetPlayableDirector<JalsaTia.Elnotra.Domain.Enumerates.TimelineName.SushiTutorial, TimelineEntity.SushiTutorial>(JalsaTia.Elnotra.Domain.Enumerates.TimelineName.SushiTutorial.Tutorial)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.gameObject.SetActive(true);
                });
        }
    }
}

/*
 * Title start button: once the Title Show timeline stops it calls Wait, and a tap following a
 * pointer down logs a title start event and asks the presenter to move to character select.
 * GetPresenter resolves through the Title namespace's ViewExtension, so it returns the Title
 * Controller singleton's presenter rather than anything held by this button.
 */
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Presentation.View.Title
{
    [RequireComponent(typeof(Image))]
    public class ButtonStart : UIBehaviour, IButtonView
    {
        #region unity
        /// <summary>
        /// Each pointer down subscribes to one following tap; Take(1) completes that inner stream,
        /// and AddTo ties both subscriptions to this object's lifetime.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            // Timeline Showが終了したらイベントを発火させるように
            this.GetPresenter().GetPlayableDirector(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => this.Wait())
                .AddTo(this);

            // ボタンが押されたらイベントを発火させるように
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // Firebase Analytics
                    FirebaseAnalytics.Instance.LogEventTap("title", "start");

                    // 遷移
                    this.GetPresenter().TransitionToCharacterSelect();
                })
                .AddTo(this);
        }
        #endregion
    }
}

/*
 * Skill button for the menu. After base start and activation-handler registration, each
 * pointer-down that completes a tap logs a skill tap event and calls the presenter's skill
 * handler. The subscription is disposed with this object.
 */
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;


namespace JalsaTia.Dalrevel.Presentation.View.Menu
{
    /// <summary>
    /// [instance] button_skill
    /// <summary>
    public class ButtonSkill : UIBehaviour,IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingPointerDown();
        }


        #region Observing Button Event
        private void StartObservingPointerDown()
        {
            // The outer stream has no throttle, so each completed tap triggers its own log and
            // handler call.
            this.OnPointerDownAsObservable()
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ =>
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "skill");

                this.GetPresenter().OnTapButtonSkill();
                
            })
            .AddTo(this);
        }
        #endregion

    }
}

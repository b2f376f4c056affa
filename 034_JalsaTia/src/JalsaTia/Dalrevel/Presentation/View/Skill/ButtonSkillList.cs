/*
 * Handles the skill list button. A pointer press, accepted at most once per second, waits for the
 * next TapAsObservable value. It then logs a "skill_list" tap event and calls the presenter's
 * OnTapButtonSkillList.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Presentation.Presenter;
using System.Linq;
using UnityEngine.EventSystems;
using UniRx.Triggers;
using UniRx;
using System;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class ButtonSkillList : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            this.StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            // ThrottleFirst drops presses within one second of an accepted one. Take(1) on the tap
            // stream makes each accepted press act once.
            this.OnPointerDownAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1.0f))
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => 
            {
                FirebaseAnalytics<JalsaTia.Dalrevel.Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "skill_list");
                this.GetPresenter().OnTapButtonSkillList();
            }).AddTo(this);
        }
    }
}

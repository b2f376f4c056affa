/*
 * Handles the allergy balloon button in the reception scene. When the presenter starts the allergy
 * interview, it logs a show event and makes every child Image tappable. A tap logs an analytics
 * event, tells the presenter the balloon was tapped, and turns the children's raycasts off again,
 * so each interview start allows one tap.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Presentation.Presenter;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.SolraRio.Utility.FirebaseAnalytics>;

namespace JalsaTia.SolraRio.Presentation.View.Recept
{
    public class ButtonAllergyBalloon : UIBehaviour,IView
    {
        protected override void Start()
        {
            base.Start();
            
            // RegisterEventActivationHandler is called before the observers are set up.
            this.RegisterEventActivationHandler();
            
            StartObservingPointerDown();
            StartObservingInterviewAllergy();
        }
        
        private void StartObservingPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    // The tap is logged before the presenter is notified, under the same
                    // "interview_allergy" label as the show event.
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "interview_allergy");
                    OnPointerDown();
                })
                .AddTo(this);
        }

        private void StartObservingInterviewAllergy()
        {
            this.GetPresenter()
                .OnStartInterviewAllergyObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName, "interview_allergy");
                    // The children become tappable only after the interview starts, which is what
                    // makes the pointer-down handler reachable.
                    ToggleChildImagesRaycastTarget(true);
                });
        }

        /// <summary>
        /// Collects Images from this object and its children on every call, so children added after
        /// Start are included too.
        /// </summary>
        private void ToggleChildImagesRaycastTarget(bool on)
        {
            var allChildImages = GetComponentsInChildren<Image>();
            foreach (var eachChildImage in allChildImages)
            {
                eachChildImage.raycastTarget = on;
            }
        }

        private void OnPointerDown()
        {
            this.GetPresenter().OnTapButtonAllergyBalloon();
            // Turns raycasts off after notifying the presenter, so repeated taps are blocked until
            // the next interview start turns them back on.
            ToggleChildImagesRaycastTarget(false);
        }
    }
}

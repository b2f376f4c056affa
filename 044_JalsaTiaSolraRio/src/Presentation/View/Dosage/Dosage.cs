/*
 * Drives one tappable dosage circle in the dosage step, judged against the presenter's answer. A
 * tap sends this circle's DosageType to the presenter, which replies on separate success and
 * failure streams. The Image's raycastTarget flag decides whether taps reach the circle: it is off
 * during form selection, on during dosage selection, and off again after any success or when the
 * step finishes. A success that names this circle logs an analytics tap and plays the correct
 * animation, and that animation's end tells the presenter to finish the step. A failure that names
 * this circle only plays the incorrect animation.
 */
using System;
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using UnityModule.AnimationEventDispatcher;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.SolraRio.Utility.FirebaseAnalytics>;


namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public class Dosage : UIBehaviour,IView
    {
        /// <summary>
        /// Set in the Inspector; the presenter's success and failure values are compared against it
        /// to decide which circle reacts.
        /// </summary>
        [SerializeField] private DosageType dosageType;

        [SerializeField] private Animator animator;


        private DosageType DosageType => dosageType;
        private Animator Animator => animator;

        /// <summary>
        /// Taken from this GameObject in Start; every phase handler writes its raycastTarget.
        /// </summary>
        private Image Image { get; set; }


        protected override void Start()
        {
            base.Start();

            // This has to come before the subscriptions below, because each of their handlers
            // writes Image.raycastTarget.
            Image = GetComponent<Image>();

            StartObservingOnPrepareDosageFormSelection();
            StartObservingOnPrepareDosageSelection();
            StartObservingOnPointerDown();
            StartObservingSelectionResult();
            StartObservingOnFinishSelectingDosageType();
        }

        private void StartObservingOnPrepareDosageFormSelection()
        {
            // During form selection the dosage circles stop receiving taps; DosageForm turns its
            // own taps on for the same event.
            this.GetPresenter()
                .OnPrepareDosageFormSelectionObservable()
                .Subscribe(_ => Image.raycastTarget = false);
        }

        private void StartObservingOnPrepareDosageSelection()
        {
            this.GetPresenter()
                .OnPrepareDosageSelectionObservable()
                .Subscribe(_ => Image.raycastTarget = true);
        }

        private void StartObservingOnPointerDown()
        {
            // Each pointer-down sends only this circle's type, and the presenter decides whether
            // it is right.
            this.OnPointerDownAsObservable()
                .Subscribe(_ => this.GetPresenter().SelectDosageType(DosageType))
                .AddTo(this);
        }

        private void StartObservingSelectionResult()
        {
            this.GetPresenter()
                .OnSuccessDosageSelectionObservable()
                .Subscribe(dosageType =>
                {
                    // Every circle receives every success. Only the one whose type matches logs
                    // and animates: if the success carries type B, circles A and B both see it,
                    // but only B plays Correct.
                    if (dosageType == DosageType)
                    {
                        FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "correct_dosage");
                        
                        PlayCorrectAnimation();
                    }
                    
                    // This runs for matching and non-matching circles alike, so after one success
                    // no circle accepts another tap.
                    Image.raycastTarget = false;
                })
                .AddTo(this);

            // Failures are filtered to this circle, and its raycast stays on so the player can tap
            // again.
            this.GetPresenter()
                .OnFailDosageSelectionObservable()
                .Where(dosageType => dosageType == DosageType)
                .Subscribe(_ => PlayIncorrectAnimation())
                .AddTo(this);
        }

        private void PlayCorrectAnimation()
        {
            // Waits for the end event from the Animator's GeneralDispatcher, then asks the
            // presenter to finish the dosage step, which fires the finish stream handled below.
            Animator.GetComponent<GeneralDispatcher>()
                .OnDispatchEndAsObservable()
                .Subscribe(_ => this.GetPresenter().FinishSelectingDosageType());
            
            Animator.SetTrigger(AnimatorParameterName.Dosage.Circle.Correct.ToString());
        }

        private void PlayIncorrectAnimation()
        {
            Animator.SetTrigger(AnimatorParameterName.Dosage.Circle.Incorrect.ToString());
        }

        private void StartObservingOnFinishSelectingDosageType()
        {
            // Turns taps off once the presenter reports that the dosage step is over.
            this.GetPresenter()
                .OnFinishSelectingDosageTypeObservable()
                .Subscribe(_ => Image.raycastTarget = false);
        }
        
    }
}

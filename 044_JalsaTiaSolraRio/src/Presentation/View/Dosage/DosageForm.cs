/*
 * Drives one tappable dosage-form choice, using the same pattern as the dosage circles but in the
 * earlier phase. A tap sends this choice's DosageFormType to the presenter, which answers on
 * success and failure streams. The raycastTarget phases are the reverse of the dosage circles: on
 * during form selection, off during dosage selection, and off after any form success or when form
 * selection finishes. A matching success logs an analytics tap and plays the correct animation,
 * and that animation's end asks the presenter to finish form selection. A matching failure plays
 * the incorrect animation.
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
    public class DosageForm : UIBehaviour, IView
    {
        /// <summary>
        /// Set in the Inspector; it identifies this choice when the presenter reports success or
        /// failure.
        /// </summary>
        [SerializeField] private DosageFormType dosageFormType;

        [SerializeField] private Animator animator;


        private DosageFormType DosageFormType => dosageFormType;
        private Animator Animator => animator;

        /// <summary>
        /// Taken from this GameObject in Start so the phase handlers can turn taps on and off.
        /// </summary>
        private Image Image { get; set; }


        protected override void Start()
        {
            base.Start();

            // This is needed before the subscriptions below, because each of their handlers writes
            // Image.raycastTarget.
            Image = GetComponent<Image>();

            StartObservingOnPrepareDosageFormSelection();
            StartObservingOnPrepareDosageSelection();
            StartObservingOnPointerDown();
            StartObservingSelectionResult();
            StartObservingFinishSelectingDosageFormType();
        }

        private void StartObservingOnPrepareDosageFormSelection()
        {
            // Form selection is the phase in which these choices are tappable.
            this.GetPresenter()
                .OnPrepareDosageFormSelectionObservable()
                .Subscribe(_ => Image.raycastTarget = true);
        }

        private void StartObservingOnPrepareDosageSelection()
        {
            // Once dosage selection starts, form choices ignore taps so only the dosage circles
            // respond.
            this.GetPresenter()
                .OnPrepareDosageSelectionObservable()
                .Subscribe(_ => Image.raycastTarget = false);
        }

        private void StartObservingOnPointerDown()
        {
            // The tap carries only this choice's form type, and the presenter decides whether it
            // is correct.
            this.OnPointerDownAsObservable()
                .Subscribe(_ => this.GetPresenter().SelectDosageFormType(DosageFormType))
                .AddTo(this);
        }

        private void StartObservingSelectionResult()
        {
            this.GetPresenter()
                .OnSuccessDosageFormSelectionObservable()
                .Subscribe(dosageFormType =>
                {
                    // All choices receive each success, but only the one with the matching type
                    // logs and animates. For example, a Syrup success leaves the other choices
                    // still and animates only the Syrup choice.
                    if (dosageFormType == DosageFormType)
                    {                       
                        FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "correct_dosage_form");
                        
                        PlayCorrectAnimation();
                    }
                    
                    // Every choice, matching or not, stops taking taps after a success, so no
                    // second answer can be given.
                    Image.raycastTarget = false;
                })
                .AddTo(this);

            // Only this choice's failures get through, and raycast stays on so the player can
            // retry.
            this.GetPresenter()
                .OnFailDosageFormSelectionObservable()
                .Where(dosageFormType => dosageFormType == DosageFormType)
                .Subscribe(_ => PlayIncorrectAnimation())
                .AddTo(this);
        }

        private void PlayCorrectAnimation()
        {
            // When the GeneralDispatcher on the Animator reports its end event, the presenter is
            // told that form selection is finished.
            Animator.GetComponent<GeneralDispatcher>()
                .OnDispatchEndAsObservable()
                .Subscribe(_ => this.GetPresenter().FinishSelectingDosageFormType());
            
            Animator.SetTrigger(AnimatorParameterName.Dosage.Circle.Correct.ToString());
        }

        private void PlayIncorrectAnimation()
        {
            Animator.SetTrigger(AnimatorParameterName.Dosage.Circle.Incorrect.ToString());
        }

        private void StartObservingFinishSelectingDosageFormType()
        {
            // Keeps form choices untappable after the presenter ends form selection.
            this.GetPresenter()
                .OnFinishSelectingDosageFormTypeObservable()
                .Subscribe(_ => Image.raycastTarget = false);
        }

    }
}

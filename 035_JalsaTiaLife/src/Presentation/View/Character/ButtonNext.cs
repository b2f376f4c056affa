/*
 * Confirm button of the character screen that leads to the store. It ignores the first value
 * OnSelectCharacterType emits and, on the second, turns on raycasts and shows itself. A single
 * press then clears the presenter's ButtonBackEnabled flag. A completed tap logs a "next" event,
 * plays the confirm sound and starts a timer as long as that sound's clip. When the timer fires,
 * the store transition runs.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Life.Presentation.View.Character
{
    public class ButtonNext : UIBehaviour, IButtonView
    {
        // ----------------------------------------------------- //
        // Inspector fields
        // ----------------------------------------------------- //

        [SerializeField] private AudioSource audioSourceConfirm;

        // ----------------------------------------------------- //
        // Editors
        // ----------------------------------------------------- //

        private AudioSource AudioSourceConfirm { get { return this.audioSourceConfirm; } }

        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            this.StartObservingOnPointerDown();
            this.StartObservingOnSelectCharacterType();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void StartObservingOnSelectCharacterType()
        {
            // Skip(1) then Take(1) means PrepareButton runs at most once, on the second emitted
            // selection.
            this.GetPresenter().OnSelectCharacterType()
                .Skip(1)
                .Take(1)
                .Subscribe(_ =>
                {
                    this.PrepareButton();
                })
                .AddTo(this);
        }

        private void PrepareButton()
        {
            // Enables raycasts on this Image so it can receive the pointer events observed in
            // StartObservingOnPointerDown.
            this.GetComponent<Image>().raycastTarget = true;

            this.Show();
        }

        private void StartObservingOnPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Take(1)
                .Do(_ =>
                {
                    // Cleared on pointer down, before the tap completes; ButtonBack filters its
                    // presses and its Escape key on a ButtonBackEnabled flag of its presenter.
                    this.GetPresenter().ButtonBackEnabled = false;
                })
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    {
                        var eventName = "next";
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, eventName);
                    }

                    this.TransitionToStore();
                })
                .AddTo(this);
        }

        private void TransitionToStore()
        {
            // Timer and Play start in the same call, so the transition fires about when the clip
            // ends: for example, a 0.8 second clip delays PerformTransitionToStore by 0.8 seconds;
            // audioSourceConfirm and its clip must be assigned.
            Observable
                .Timer(TimeSpan.FromSeconds(this.AudioSourceConfirm.clip.length))
                .Subscribe(_ =>
                {
                    this.GetPresenter().PerformTransitionToStore();
                })
                .AddTo(this);

            this.AudioSourceConfirm.Play();
        }
    }
}

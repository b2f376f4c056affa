/*
 * Handles one food-category corner button in the store. A completed tap logs the category, tells
 * the presenter to prepare the move to that category's rack, and plays the category's voice clip.
 * Once the clip has run its length, it triggers the transition. Corners of other categories
 * respond to the prepare step with their Stop animation, and a prepare-select event puts the
 * button into its waiting state.
 */
using System;
using CAFU.Point.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Application.Enumerate;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using LifeFirebaseAnalytics = JalsaTia.Life.Application.FirebaseAnalytics;

namespace JalsaTia.Life.Presentation.View.Store
{
    public class ButtonCorner : UIBehaviour, IButtonView
    {
        [SerializeField] private FoodCategoryName foodCategory;
        private FoodCategoryName FoodCategory => foodCategory;

        [SerializeField] private Animator animator;
        private Animator Animator => animator;

        [SerializeField] private AudioSource audioSource;
        private AudioSource AudioSource => audioSource;
        private AudioClip FoodCategoryVoice { get; set; }

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            InitializeFoodCategoryVoice();
            StartObservingOnPrepareSelectCorner();
            StartObservingOnPointerDown();
            StartObservingOnPrepareTransitionToRack();
        }

        private void InitializeFoodCategoryVoice()
        {
            // The voice clip is fetched once at start; SelectCorner plays it and reads its length,
            // so the model must supply a clip.
            FoodCategoryVoice = this.GetPresenter().GetFoodCategoryVoiceModel(FoodCategory).Voice;
        }

        private void StartObservingOnPrepareSelectCorner()
        {
            this.GetPresenter()
                .OnPrepareSelectCornerObservable()
                .Subscribe(_ => this.Wait())
                .AddTo(this);
        }

        private void StartObservingOnPointerDown()
        {
            // The back button is disabled as soon as the press happens, before the tap is
            // confirmed, and only one tap is taken per press.
            this.OnPointerDownAsObservable()
                .Do(_ => this.GetPresenter().ButtonBackEnabled = false)
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<LifeFirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName
                        , "corner"
                        , FoodCategory.ToString().ToLower()
                    );

                    SelectCorner();
                })
                .AddTo(this);
        }

        private void SelectCorner()
        {
            this.GetPresenter().PrepareTransitionToRack(FoodCategory);
            AudioSource.PlayOneShot(FoodCategoryVoice);
            // The delay equals the clip length; for example, a 1.5 second clip calls
            // TransitionToRack 1.5 seconds after the tap.
            Observable
                .Timer(TimeSpan.FromSeconds(FoodCategoryVoice.length))
                .Subscribe(_ => this.GetPresenter().TransitionToRack(FoodCategory))
                .AddTo(this);
        }

        private void StartObservingOnPrepareTransitionToRack()
        {
            // The filter skips this button's own category, so the selected corner gets no Stop
            // trigger while every other corner does.
            this.GetPresenter()
                .OnPrepareTransitionToRackObservable()
                .Where(category => category != FoodCategory)
                .Subscribe(_ =>
                    Animator.SetTrigger(AnimationParameterName.Store.CornerButton.Stop.ToString())
                )
                .AddTo(this);
        }
    }
}

/*
 * Drives the menu button that starts gas mining: taps play a sound and report the click to the
 * menu presenter, and the presenter's own click stream, delayed three seconds, triggers the scene
 * transition. When the presenter reports a challenge-button click, this button calls Shown.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.Menu
{
    public class ButtonMiningGas : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Gap, in seconds, between a reported click and TransitionToMiningGas.
        /// </summary>
        private const float DELAY_SECONDS_ACTIVATE_BUTTON = 3.0f;

        [SerializeField] private AudioSource audioSource;
        private AudioSource AudioSource => audioSource;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            this.Wait();
            
            // Taps are listened for only after the first pointer down; from then on every tap
            // plays the sound and notifies the presenter.
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    AudioSource.Play();
                    this.GetPresenter().OnClickButtonMiningGas();
                })
                .AddTo(this);
            
            this.GetPresenter().OnClickButtonMiningGasAsObservable()
                .Delay(TimeSpan.FromSeconds(DELAY_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ => this.GetPresenter().TransitionToMiningGas()).AddTo(this);
            
            this.GetPresenter().OnClickButtonChallengeAsObservable()
                .Subscribe(_ => { this.Shown(); })
                .AddTo(this);
        }
    }
}

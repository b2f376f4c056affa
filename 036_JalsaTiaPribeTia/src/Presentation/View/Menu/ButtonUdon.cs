/*
 * Same flow as the negi button, but for udon. A press followed by a tap runs Transition, which
 * turns event activation off, logs an "udon" tap, plays the attached sound and calls
 * OnClickButtonUdon on the menu presenter once the clip has played through.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.PribeTia.Utilty.FirebaseAnalytics>;

namespace JalsaTia.PribeTia.Presentation.View.Menu
{
    [RequireComponent( typeof( AudioSource ) )]
    public class ButtonUdon : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .SelectMany( _ => this.TapAsObservable() )
                .Subscribe( _ =>
                {
                    Transition();
                } )
                .AddTo( this );
        }


        private void Transition()
        {
            // Called before the delayed presenter call, so the deactivated state spans the whole
            // clip.
            EventActivator.Instance.Deactivate();
         
            FirebaseAnalytics.Instance.LogEventTap( this.GetPresenter().AnalyticsSceneName, "udon" );

            var audioSource = GetComponent<AudioSource>();
            audioSource.Play();

            // The delay is clip.length seconds, for example 1.2 s for a 1.2 s clip. AddTo(this)
            // disposes the pending call if this component's GameObject is destroyed first.
            Observable.ReturnUnit()
                .Delay( TimeSpan.FromSeconds( audioSource.clip.length ) )
                .Subscribe( _ =>
                {
                    this.GetPresenter().OnClickButtonUdon();
                } )
                .AddTo( this );
        }
    }
}

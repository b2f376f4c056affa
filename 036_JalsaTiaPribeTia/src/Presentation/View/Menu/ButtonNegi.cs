/*
 * Menu button that waits for a press followed by a tap, then turns event activation off, logs a
 * "negi" tap to analytics and plays its own AudioSource. It asks the menu presenter to handle the
 * click only after the clip's full length has elapsed. The presenter comes from
 * ViewExtension.GetPresenter, so it is the Menu Controller's presenter.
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
    public class ButtonNegi : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler();
            
            // Each pointer down starts a fresh TapAsObservable subscription, and that stream's
            // emissions drive Transition.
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
            EventActivator.Instance.Deactivate();
            
            FirebaseAnalytics.Instance.LogEventTap( this.GetPresenter().AnalyticsSceneName, "negi" );
            
            var audioSource = GetComponent<AudioSource>();
            audioSource.Play();

            // Waiting clip.length seconds lets the sound finish first, so a 0.5 s clip delays
            // OnClickButtonNegi by 0.5 s.
            Observable.ReturnUnit()
                .Delay( TimeSpan.FromSeconds( audioSource.clip.length ) )
                .Subscribe( _ =>
                {
                    this.GetPresenter().OnClickButtonNegi();
                } )
                .AddTo( this );
        }
    }
}

/*
 * Starts the menu scene with single-touch input, looping main music and a show event to analytics.
 * EventActivator stays deactivated for 0.30 s, after which the scene's own sound plays and
 * activation is turned back on. Its Presenter is what ViewExtension.GetPresenter hands to every
 * menu view.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UnityEngine;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.PribeTia.Utilty.FirebaseAnalytics>;

namespace JalsaTia.PribeTia.Presentation.View.Menu
{
    [RequireComponent( typeof( AudioSource ) )]
    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            
            // Stays off until the delayed callback below re-enables it 0.30 s later.
            EventActivator.Instance.Deactivate();
            
            this.Presenter.MusicUseCase.Play( MusicName.Main, true );
            
            FirebaseAnalytics.Instance.LogEventShow( this.GetPresenter().AnalyticsSceneName );
            
            Observable.ReturnUnit()
                .Delay( TimeSpan.FromSeconds( 0.30f ) )
                .Subscribe( _ =>
                {
                    GetComponent<AudioSource>().Play();
                    EventActivator.Instance.Activate();
                } )
                .AddTo( this );
        }
    }
}

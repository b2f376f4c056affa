/*
 * Back button on the title screen, reached by a press or by the Escape key. Both paths log an
 * analytics tap ("back" or "back_android") and then call OnClickButtonPavilion on the presenter.
 * Each path throttles its trigger to one per second, then waits for the first TapAsObservable
 * emission before acting. The Escape path is skipped while the presenter reports an additively
 * loaded scene.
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

namespace JalsaTia.PribeTia.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour, IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;
        
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler();
            
            // タップ時のイベント
            this.OnPointerDownAsObservable()
                .ThrottleFirst( TimeSpan.FromSeconds( DURATION_SECONDS_ACTIVATE_BUTTON ) )
                .SelectMany( _ => this.TapAsObservable().Take( 1 ) )
                .Subscribe( _ =>
                {
                    // Because of Take(1), each accepted press yields at most one logged tap and
                    // one presenter call.
                    FirebaseAnalytics.Instance.LogEventTap( this.GetPresenter().AnalyticsSceneName, "back" );
                   
                    this.GetPresenter().OnClickButtonPavilion();
                } )
                .AddTo( this );
            
   
            // AndroidのBackキー
            this.OnKeyDownAsObservable( KeyCode.Escape )
                .Where( _ => !this.GetPresenter().LoadedAdditiveScene())
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany( _ => this.TapAsObservable().Take( 1 ) )
                .Subscribe( _ =>
                {
                    // Escape presses made while LoadedAdditiveScene returns true are dropped
                    // before the throttle, so they do not open its one-second window.
                    FirebaseAnalytics.Instance.LogEventTap( this.GetPresenter().AnalyticsSceneName, "back_android" );
                    
                    this.GetPresenter().OnClickButtonPavilion();
                } )
                .AddTo( this );
        }
    }
}

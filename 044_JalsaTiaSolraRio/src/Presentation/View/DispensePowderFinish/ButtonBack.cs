/*
 * Back button for the powder finishing scene. A tap, or the Escape key once the scene's timeline
 * has finished loading, logs an analytics event and asks the presenter to go back. Both paths
 * first check and then clear the presenter's CanTransition flag. ButtonNext in this scene reads
 * the same flag through the same presenter, so whichever button clears it first stops the other
 * from starting a second transition.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using JalsaTia.SolraRio.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowderFinish
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start( )
        {
            base.Start( );

            // EventActivator( )に参加
            this.RegisterEventActivationHandler( true );

            // タッチの購読を開始
            StartObservingPointerDown( );
            // Esc押下の購読を開始
            StartObservingKeyDown( );
        }

        #region 購読

        /// <summary>
        /// タッチの購読を開始
        /// </summary>
        void StartObservingPointerDown( )
        {
            this.Show( );

            // CanTransition is cleared at pointer down, before the tap arrives, so a second press
            // on either button is filtered out. Take(1) keeps one tap per press.
            this.OnPointerDownAsObservable( )
                .Where( _ => this.GetPresenter( ).CanTransition )
                .Do( _ => this.GetPresenter( ).CanTransition = false )
                .SelectMany( _ => this.TapAsObservable( ).Take( 1 ) )
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance
                        .LogEventBack( this.GetPresenter( ).AnalyticsSceneName );

                    this.GetPresenter( ).OnTapButtonBack( );
                } )
                .AddTo( this );
        }

        /// <summary>
        /// Esc押下の購読を開始
        /// </summary>
        void StartObservingKeyDown( )
        {
            // Escape presses are dropped until the timeline stream emits. After that, Take(1) lets
            // only the first Escape press through, and it is logged with the "back_android" label.
            this.OnKeyDownAsObservable( KeyCode.Escape )
                .SkipUntil( this.GetPresenter( ).LoadedCompleteTimelineAsObservable( ) )    // タイムライン再生完了時まで購読しない
                .Take( 1 )                          // 押下された時、1回だけ実行する
                .Where(  _ => this.GetPresenter().CanTransition )
                .Do( _ => this.GetPresenter( ).CanTransition = false )
                .SelectMany( _ => this.TapAsObservable( ) )
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance
                        .LogEventTap( this.GetPresenter( ).AnalyticsSceneName, "back_android" );

                    this.GetPresenter( ).OnTapButtonBack( );
                } )
                .AddTo( this );
        }

        #endregion
    }
}

/*
 * Back button for the syrup finishing scene. A tap, or Escape after the scene's timeline has
 * finished loading, logs an analytics event and calls OnTapButtonBack on the presenter. Both paths
 * check CanTransition and then set it to false. ButtonNext reads that same flag through the same
 * presenter, so the first button to clear it keeps the other from requesting a second transition.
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

namespace JalsaTia.SolraRio.Presentation.View.DispenseSyrupFinish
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

            // The flag is cleared at pointer down rather than on the tap, so repeated presses on
            // either button are dropped. Take(1) keeps a single tap per press.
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
            // Escape presses before the timeline stream emits are skipped. After that, Take(1)
            // lets only the first Escape press through, and it is logged with the "back_android"
            // label.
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

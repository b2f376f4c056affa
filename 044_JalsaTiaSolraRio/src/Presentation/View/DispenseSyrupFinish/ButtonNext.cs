/*
 * Next button for the syrup finishing scene. After calling Wait, it turns a pointer down followed
 * by a tap into a "next" analytics event and a call to OnTapButtonNext on the presenter.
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
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start( )
        {
            base.Start( );

            // EventActivator( )に参加
            this.RegisterEventActivationHandler( true );

            // タッチの購読を開始
            StartObservingPointerDown( );
        }

        #region 購読

        /// <summary>
        /// タッチの購読を開始
        /// </summary>
        void StartObservingPointerDown( )
        {
            this.Wait( );

            // Uses the same CanTransition gate as ButtonBack. After either button clears it, no
            // further transition request is started from this scene.
            this.OnPointerDownAsObservable( )
                .Where( _ => this.GetPresenter( ).CanTransition )
                .Do( _ => this.GetPresenter( ).CanTransition = false )
                .SelectMany( _ => this.TapAsObservable( ).Take( 1 ) )
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance
                        .LogEventTap( this.GetPresenter( ).AnalyticsSceneName, "next" );

                    this.GetPresenter( ).OnTapButtonNext( );
                } )
                .AddTo( this );
        }

        #endregion 
    }
}

/*
 * Play button for the powder pack scene. It does nothing until the presenter reports that the
 * powder pack opening has finished. It then calls Wait and turns a pointer down followed by a tap
 * into a "next" analytics event and an OnTapButtonPlay call on the presenter.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.SolraRio.Presentation.Presenter.Component;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowderPack
{
    public class ButtonPlay : UIBehaviour, IButtonView
    {
        protected override void Start( )
        {
            base.Start( );

            // EventActivator( )に参加
            this.RegisterEventActivationHandler( true );

            // PowderFolderの購読を開始
            StartObservingPowderFolder( );
        }

        #region 購読

        /// <summary>
        /// 粉包を開ける演出終了の購読を開始
        /// </summary>
        void StartObservingPowderFolder( )
        {
            // 粉包を開ける演出終了後に購読開始
            this.GetPresenter().OnFinishPowderFolderObservable( )
                .Subscribe( _ => StartObservingPointerDown( ) );
        }

        /// <summary>
        /// Runs from the completion callback, so the touch subscription exists only after the
        /// opening step is done. Each press takes a single tap.
        /// </summary>
        void StartObservingPointerDown( )
        {
            this.Wait( );

            // タッチの購読を開始
            this.OnPointerDownAsObservable( )
                .SelectMany( _ => this.TapAsObservable( ).Take( 1 ) )
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance
                        .LogEventTap( this.GetPresenter( ).AnalyticsSceneName, "next" );

                    this.GetPresenter( ).OnTapButtonPlay( );
                } )
                .AddTo( this );
        }

        #endregion 
    }
}

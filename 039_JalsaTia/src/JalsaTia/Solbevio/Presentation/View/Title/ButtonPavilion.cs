/*
 * Title-screen back button that responds to a pointer tap or the Escape key. Both paths log under
 * different labels and call the same presenter handler. Input is ignored while an additive scene
 * is loaded, and each path lets at most one press per second through.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using System;
using UniRx.Triggers;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.Title
{
    [RequireComponent(typeof(Image))]
    public class ButtonPavilion : UIBehaviour, IButtonView
    {
        private const float DurationSecondsActiveButton = 1.0f;

        private Image Image {get; set;}

        protected override void Start( )
        {
            base.Start( );
            this.RegisterEventActivationHandler();

            this.Image = this.GetComponent<Image>( );

            // The additive-scene check runs before ThrottleFirst, so a press dropped by the check
            // does not start the one-second window.
            this.OnPointerDownAsObservable( )
                .Where( _ => !this.GetPresenter().LoadedAdditiveScene( ))
                .ThrottleFirst( TimeSpan.FromSeconds( DurationSecondsActiveButton ) )
                .SelectMany(_ =>
                    this.TapAsObservable( true, true ).Take( 1 ) )
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap( "title", "back" );
                    this.GetPresenter( ).OnTapButtonPavilion( );
                } )
                .AddTo( this );

            this.OnKeyDownAsObservable( KeyCode.Escape )
                .Where( _ => !this.GetPresenter().LoadedAdditiveScene( ) )
                .Where( _ => this.Image.raycastTarget && this.gameObject.activeSelf)
                .ThrottleFirst( TimeSpan.FromSeconds( ButtonPavilion.DurationSecondsActiveButton ) )
                .SelectMany( _ =>
                    this.TapAsObservable( true, true ).Take( 1 ) )
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap( "title", "back_android" );
                    this.GetPresenter( ).OnTapButtonPavilion( );
                } )
                .AddTo( this );
        }
    }
}

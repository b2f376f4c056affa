/*
 * Title start button that stays unclickable while the title Show timeline plays. It plays its "In"
 * animation when that timeline starts. Once the timeline stops, the button accepts raycasts and
 * switches to "Wait", and a tap then logs the event and tells the title presenter to start.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.Title;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Solbevio.Presentation.View.Title;
using UnityModule;

namespace JalsaTia.Welnelio.Presentation.View.Title
{
    [RequireComponent( typeof( Animator ) )]
    [RequireComponent( typeof( Image ) )]
    public class ButtonStart : UIBehaviour, IButtonView
    {
        protected override void Start( )
        {
            base.Start();

            this.RegisterEventActivationHandler( );
            // Turning raycastTarget off keeps pointer events from reaching this button until the
            // Show stop handler below turns it back on.
            this.GetComponent<Image>( ).raycastTarget = false;

            var PlayableDirector = this.GetPresenter( ).GetPlayableDirector( TimelineName.Title.Show );

            PlayableDirector.OnBehaviourPlayAsObservable( )
                .Subscribe( _ =>
                {
                    this.GetComponent<Animator>( ).SetTrigger( "In" );
                } )
                .AddTo( this );

            PlayableDirector.OnBehaviourStopAsObservable( )
                .Subscribe( _ =>
                {
                    this.GetComponent<Image>( ).raycastTarget = true;
                    this.GetComponent<Animator>( ).SetTrigger( "Wait" );
                } )
                .AddTo( this );

            // Each pointer-down waits for its first tap, and SelectMany merges these waits, so
            // each completed tap calls OnTapButtonStart.
            this.OnPointerDownAsObservable( )
                .SelectMany( _ =>
                    this.TapAsObservable( true, true ).First( ) )
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap( "title", "start");
                    this.GetPresenter( ).OnTapButtonStart( );
                } )
                .AddTo( this );
        }
    }
}

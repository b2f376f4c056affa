/*
 * Start button that stays unclickable until the Title.Show timeline behaviour stops. After that,
 * taps log a "start" event and call OnClickButtonStart on the presenter. Start caches the Image
 * and turns its raycastTarget off. OnStart runs each time that timeline stops, turns raycastTarget
 * back on and subscribes to presses.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.PribeTia.Utilty.FirebaseAnalytics>;

namespace JalsaTia.PribeTia.Presentation.View.Title
{
    [RequireComponent( typeof( Image ) )]
    public class ButtonStart : UIBehaviour, IButtonView
    {
        private Image buttonImage;

        private Image ButtonImage => this.buttonImage;
        
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            this.buttonImage = GetComponent<Image>();
            // With raycastTarget off, the image catches no pointer events, so no press reaches
            // this button while the title timeline plays.
            this.ButtonImage.raycastTarget = false;

            this.GetPresenter()
                .GetPlayableDirector( TimelineName.Title.Show )
                .OnBehaviourStopAsObservable()
                .Subscribe( _ => OnStart() )
                .AddTo( this );
        }

        private void OnStart()
        {
            this.ButtonImage.raycastTarget = true;
            
            // Select followed by Switch keeps only the latest press's TapAsObservable; a new press
            // disposes the previous one.
            this.OnPointerDownAsObservable()
                .Select( _ => this.TapAsObservable() )
                .Switch()
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap( this.GetPresenter().AnalyticsSceneName, "start" );
                    
                    this.GetPresenter().OnClickButtonStart();
                } )
                .AddTo( this );
        }
    }
}

/*
 * Title icon that opens a fixed movie address through Application.OpenURL. Like the start button,
 * it ignores pointer events until the Title.Show timeline behaviour stops, then accepts at most
 * one press per second. Each accepted press logs an "order" tap. On Android the address is opened
 * through the parental gate's first callback; other platforms open it at once.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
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
    [RequireComponent(typeof(Image))]
    public class OrderMovieIcon : UIBehaviour, IView
    {
        private Image iconImage;
        
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        private const string ORDER_MOVIE_URL = "https://youtu.be/09jX1uKfSy0";
        
        private Image IconImage => this.iconImage;
        
        protected override void Start()
        {
            base.Start();
            
            this.iconImage = GetComponent<Image>();
            // Stays off until OnStart, so the image catches no presses during the title timeline.
            this.IconImage.raycastTarget = false;

            this.GetPresenter()
                .GetPlayableDirector( TimelineName.Title.Show )
                .OnBehaviourStopAsObservable()
                .Subscribe( _ => OnStart() )
                .AddTo( this );
        }

        private void OnStart()
        {
            this.IconImage.raycastTarget = true;
            
            // タップ時の処理
            this.OnPointerDownAsObservable()
                .ThrottleFirst( TimeSpan.FromSeconds( DURATION_SECONDS_ACTIVATE_BUTTON ) )
                .Subscribe( _ =>
                {
                    // ThrottleFirst passes the first press and drops any others within the next
                    // second, so presses at 0, 0.5 and 1.1 s call PlayOrderMovie at 0 and 1.1 s.
                    PlayOrderMovie();
                } )
                .AddTo( this );
        }
        
        private void PlayOrderMovie()
        {
            FirebaseAnalytics.Instance.LogEventTap( this.GetPresenter().AnalyticsSceneName, "order" );
            
            // ペアレンタルゲート
            if ( UnityEngine.Application.platform == RuntimePlatform.Android )
            {
                // OpenURL is passed as the gate's first callback; the second callback does
                // nothing.
                this.GetPresenter()
                    .OpenParentalGate(OpenURL,
                        () => {}, 
                        FirebaseAnalytics.Instance.GetPavilionName(),"order");
            }
            else
            {
                OpenURL();
            }
        }

        private void OpenURL()
        {
            UnityEngine.Application.OpenURL(ORDER_MOVIE_URL);
        }
    }
}

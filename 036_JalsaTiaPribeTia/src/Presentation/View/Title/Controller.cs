/*
 * Starts the title scene: it disables multi-touch, turns event activation on and logs a show
 * event. It registers the banner click action under "pribetia_title", loads the advertise, starts
 * the main music and plays the Title.Show timeline. The start button, order icon and stay
 * animation all wait for that timeline's behaviour to stop, so playing it here is what unlocks
 * them.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UnityEngine;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.PribeTia.Utilty.FirebaseAnalytics>;

namespace JalsaTia.PribeTia.Presentation.View.Title
{
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            
            EventActivator.Instance.Activate();
            
            FirebaseAnalytics.Instance.LogEventShow( this.GetPresenter().AnalyticsSceneName );

            // On Android, a banner click goes through the parental gate, with OnClickBanner as the
            // first callback and an empty second one. Other platforms call OnClickBanner directly.
            this.GetPresenter().RegisterAdvertiseAction( "pribetia_title", () =>
            {
                if ( UnityEngine.Application.platform == RuntimePlatform.Android )
                {
                    this.GetPresenter().OpenParentalGate( () =>
                    {
                        this.GetPresenter().OnClickBanner();
                    }
                    , () => {}, 
                        FirebaseAnalytics.Instance.GetPavilionName(),"title"
                    );
                }
                else
                {
                    this.GetPresenter().OnClickBanner();
                }
            }, FirebaseAnalytics.Instance.GetPavilionName(),"title");
            
            this.GetPresenter().LoadAdvertise();

            this.Presenter.MusicUseCase.Play( MusicName.Main, true );
            
            this.GetPresenter()
                .GetPlayableDirector( TimelineName.Title.Show )
                .Play();
        }
    }
}

/*
 * Starts the menu scene. It logs the show event, blocks input and plays Bgm2. It then binds the
 * clerk directors into the Show timeline, and the avatar and clerk directors into one selection
 * timeline per MenuType, before playing Show. Each selection timeline moves to the next scene for
 * its menu type when its behaviour stops. ButtonMenu plays one of these timelines when tapped.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Application.Enumerate.Menu;
using JalsaTia.Obdara.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using UnityModule.Playables;
using UniRx.Triggers;
using UniRx;

namespace JalsaTia.Obdara.Presentation.View.Menu
{
    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("menu");

            EventActivator.Instance.Deactivate();

            this.GetPresenter().PlayMusic(MusicName.Bgm2);

            // Both setups run before Show plays below, so every binding and stop handler is in
            // place first.
            SetupShowTimeline();
            SetupSelectTimelines();

            this.GetPresenter().GetPlayableDirector(TimelineName.Menu.Show).Play();
        }


        void SetupShowTimeline()
        {
            var timeline = this.GetPresenter().GetPlayableDirector(TimelineName.Menu.Show);

            timeline.SetReferenceValueByTrackName("ClerkAskTrack", this.GetPresenter().GetClerkMenuAskPlayableDirector().gameObject);
        }

        void SetupSelectTimelines()
        {
            // Every MenuType value is visited, so each value needs a director from
            // GetPlayableDirectorByMenuType.
            var menus = Enum.GetValues(typeof(MenuType)).Cast<MenuType>();
            foreach(var menu in menus)
            {
                var timeline =this.GetPresenter().GetPlayableDirectorByMenuType(menu);

                timeline.SetReferenceValueByTrackName("AvatarTrack", this.GetPresenter().GetAvatarMenuPlayableDirector().gameObject);

                timeline.SetReferenceValueByTrackName("ClerkOkTrack", this.GetPresenter().GetClerkMenuOkPlayableDirector().gameObject);

                timeline.OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Each loop iteration has its own menu variable, so each handler moves to the
                    // scene for the timeline it was attached to.
                    this.GetPresenter().TransitionToNextSceneByMenuType(menu);    
                }).AddTo(this);
                
            }
        }
    }
}

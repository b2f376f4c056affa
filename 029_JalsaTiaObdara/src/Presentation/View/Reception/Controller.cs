/*
 * Runs the reception scene. It logs a "reception" show event to Firebase Analytics, starts the
 * Bgm2 music, and plays the Show timeline. Before playing, it binds the avatar's and the clerk's
 * own timeline directors into that timeline's tracks. The presenter chooses which avatar and clerk
 * timelines to use. When the Show timeline stops, the presenter moves on to the menu.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using UnityModule.Playables;
using JalsaTia.Common.FirebaseAnalytics.Data.Structure;
using System;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Presentation.View.Reception
{
    public class Controller :
        Controller<Controller, ReceptionPresenter, ReceptionPresenter.Factory>
    {
        #region Override

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("reception");

            {
                this.GetPresenter().PlayMusic(Application.Enumerate.MusicName.Bgm2, true, true);
            }

            {
                var showDirector = this.GetPresenter().GetPlayableDirector(Application.Enumerate.TimelineName.Reception.Show);
                // The timeline names come from the presenter, so the avatar and clerk shown can
                // change while the Show timeline stays the same.
                var showAvatarDirector = this.GetPresenter().GetPlayableDirector(this.GetPresenter().GetAvatarReceptionTimelineName());
                var showClerkDirector = this.GetPresenter().GetPlayableDirector(this.GetPresenter().GetClerkReceptionTimelineName());

                // The bindings must be set before Play below, so the named tracks drive the chosen
                // avatar and clerk directors when the timeline starts.
                showDirector.SetGenericBindingByTrackName("AvatarTimelineTrack", showAvatarDirector.gameObject);
                showDirector.SetGenericBindingByTrackName("ClerkTimelineTrack", showClerkDirector.gameObject);

                showDirector.Play();

                // Timeline Event Disposable
                showDirector
                    .OnBehaviourStopAsObservable()
                    .Subscribe(_ => this.GetPresenter().TransitionToMenu())
                    .AddTo(this);
            }
        }

        #endregion
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is not used; every caller gets the presenter of the reception
        /// Controller singleton.
        /// </summary>
        public static ReceptionPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}

/*
 * Runs the finish scene. On start it logs a show event, blocks input, plays Bgm2 and binds the
 * avatar and clerk directors to the Show timeline before playing it. Which avatar director is used
 * depends on whether a special bento was selected. When the Show behaviour stops, the finish
 * advertise scene is loaded. The advertise actions registered here decide the next step: retry
 * returns to reception, and back returns to the title.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.Presenter;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;
using UnityModule.Playables;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.Finish
{
    public class Controller : Controller<Controller, FinishPresenter, FinishPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("finish");

            EventActivator.Instance.Deactivate();

            this.GetPresenter().PlayMusic(MusicName.Bgm2);

            var isSpecial = this.GetPresenter().IsSelectedSpecialBento();

            var timeline = this.GetPresenter().GetPlayableDirector(TimelineName.Finish.Show);
            var avatarTimeline = this.GetPresenter().GetAvatarFinishPlayableDirector(isSpecial);
            var clerkTimeline = this.GetPresenter().GetClerkFinishPlayableDirector();

            // The track bindings are made before timeline.Play below, so the tracks drive these
            // objects from the first frame.
            timeline.SetReferenceValueByTrackName("AvatarTrack", avatarTimeline.gameObject);
            timeline.SetReferenceValueByTrackName("ClerkTrack", clerkTimeline.gameObject);

            // The stop handler is subscribed before Play so that the end of the Show timeline is
            // not missed.
            this.GetPresenter()
            .GetPlayableDirector(TimelineName.Finish.Show)
            .OnBehaviourStopAsObservable()
            .Subscribe(_ =>
            {
                this.GetPresenter().LoadFinishAdvertiseScene();
            }).AddTo(this);

            timeline.Play();

            LoadAdvertise();
        }

        void LoadAdvertise()
        {

            // Registers three actions: the first does nothing, the second is retry and the third
            // is back.
            this.GetPresenter().RegisterAdvertiseAction("obdara_finish", () => { }, OnTapRetryButton, OnTapBackButton, FirebaseAnalytics.Instance.GetPavilionName(), "finish");
        }

        void OnTapRetryButton()
        {
            this.GetPresenter().ResetAvatarUseCase();
            this.GetPresenter().TransitionToReception();
        }

        void OnTapBackButton()
        {
            // Back resets both the avatar and the clerk, while retry resets only the avatar.
            this.GetPresenter().ResetAvatarUseCase();
            this.GetPresenter().ResetClerkUseCase();
            this.GetPresenter().TransitionToTitle();
        }
    }
}

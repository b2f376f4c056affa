/*
 * Runs on start of the challenge-highest-score scene. It plays the evaluation music and waits for
 * the Show timeline to finish, then loads the finish-advertise scene. It also registers the
 * advertise actions under a fixed key, with this presenter's replay and finish handlers and
 * analytics identifiers.
 */
namespace JalsaTia.Renbevia.Presentation.View.ChallengeHighestScore
{
    using JalsaTia.Renbevia.Presentation.Presenter;
    using CAFU.Core.Presentation.View;
    using CAFU.Music.Presentation.Presenter;
    using Application.Enumerates;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine.SceneManagement;
    using JalsaTia.Common.Advertise.Presentation.Presenter;
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Renbevia.Utility;
    using CAFU.Timeline.Presentation.Presenter;

    public class Controller : Controller<Controller, ChallengeHighestScorePresenter, ChallengeHighestScorePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            this.GetPresenter().PlayMusic(MusicName.Evaluation, true, true);

            this.GetPresenter()
                .GetPlayableDirector(TimelineName.ChallengeHighestScore.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Runs only after the Show director stops, so the advertise scene loads after
                    // the intro timeline.
                    this.GetPresenter().LoadFinishAdvertiseScene();
                });


            // Registered under the key "renbevia_finish". An empty first callback is passed,
            // followed by the presenter's replay and finish click handlers, the pavilion name from
            // analytics and this scene's analytics name.
            this.GetPresenter()
            .RegisterAdvertiseAction(
               "renbevia_finish",
               () => { },
               this.GetPresenter().OnButtonReplayClick,
               this.GetPresenter().OnButtonFinishClick,
               FirebaseAnalytics<Renbevia.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
               this.GetPresenter().AnalyticsSceneName);
        }

    }
}

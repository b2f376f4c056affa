/*
 * Supports the jump-circle result screen. It reads the score and the character, gets the result
 * and star timeline names from the score use case, and updates the best score. It leaves the
 * screen in one of two ways, both through the transition use case: retrying the jump-circle scene,
 * or going to a wash scene chosen at random by WashSceneUseCase. Reset destroys the character and
 * score use cases through Factory<T>.Destroy and sets the music volume to 1.0. Score and character
 * reads that depend on those use cases therefore belong before Reset. Factory.Initialize assigns
 * all seven use cases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary>
    /// Implements the presenter, timeline and music interfaces for the result screen.
    /// </summary>
    public class JumpCircleResultPresenter :
    IPresenter,
    ITimelinePresenter<TimelineName.JumpCircleResult, TimelineEntity.JumpCircleResult>,
    IMusicPresenter<MusicName>
    {
        private IRoutingUseCase RoutingUseCase { set; get; }

        private JumpCircleCharacterUseCase JumpCircleCharacterUseCase { set; get; }

        private JumpCircleScoreUseCase JumpCircleScoreUseCase { set; get; }

        private TransitionUseCase TransitionUseCase { set; get; }

        private WashSceneUseCase WashSceneUseCase { set; get; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.JumpCircleResult, TimelineEntity.JumpCircleResult> TimelineUseCase { get; private set; }

        /*----- Timeline -----*/
        public TimelineName.JumpCircleResult GetResultTimelineName()
        {
            // The score use case decides which result timeline to play, so this presenter holds no
            // rule for mapping a score to a timeline.
            return JumpCircleScoreUseCase.GetResultTimelineName();
        }
        /// <summary>
        /// The star timeline also comes from the score use case.
        /// </summary>
        public TimelineName.JumpCircleResult GetStarTimelineName()
        {
            return JumpCircleScoreUseCase.GetStarTimelineName();
        }
        /*----- Timeline -----*/

        /*----- Scene -----*/
        public void TransitionAndRetry()
        {
            // Goes back to the full jump-circle scene through the transition use case rather than
            // an additive load.
            TransitionUseCase.Transition(SceneName.JumpCircle.GetFullQualifiedSceneName());
        }
        public void TransitionToNextScene()
        {
            // Asks WashSceneUseCase for a wash scene chosen at random and then moves to it by its
            // full scene name.
            TransitionUseCase.Transition(GetRandomWashSceneName().GetFullQualifiedSceneName());
        }
        /*----- Scene -----*/
        private SceneName GetRandomWashSceneName()
        {
            return WashSceneUseCase.GetRandomWashSceneName();
        }

        public int GetScore()
        {
            return JumpCircleScoreUseCase.GetScore();
        }

        public bool IsCharacterBoy()
        {
            return JumpCircleCharacterUseCase.IsCharacterBoy();
        }

        public bool IsCharacterGirl()
        {
            return JumpCircleCharacterUseCase.IsCharacterGirl();
        }

        /*----- BestScore -----*/
        public void UpdateBestScore()
        {
            // Forwards to the score use case. Whether the current score replaces the stored best
            // is decided there.
            JumpCircleScoreUseCase.UpdateBestScore();
        }
        public bool IsEmptyBestScore()
        {
            // Tells the view whether any best score has been stored yet, as reported by the score
            // use case.
            return JumpCircleScoreUseCase.IsEmptyBestScore();
        }
        /*----- BestScore -----*/

        /*----- UseCase -----*/
        public void Reset()
        {
            ResetCharacterUseCase();
            ResetScoreUseCase();
            ResetVolume();
        }

        private void ResetCharacterUseCase()
        {
            // Destroys the JumpCircleCharacterUseCase instance through the generic Factory.
            Factory<JumpCircleCharacterUseCase>.Destroy();
        }

        private void ResetScoreUseCase()
        {
            // Destroys the JumpCircleScoreUseCase instance in the same way.
            Factory<JumpCircleScoreUseCase>.Destroy();
        }

        private void ResetVolume()
        {
            // Sets the volume back to 1.0 through the music use case.
            MusicUseCase.SetVolume(1.0f);
        }

        /*----- UseCase -----*/

        public class Factory : DefaultPresenterFactory<JumpCircleResultPresenter>
        {
            /// <summary>
            /// Runs the base initialization, then creates every use case this presenter reads,
            /// including the transition and wash-scene use cases used to leave the screen.
            /// </summary>
            protected override void Initialize(JumpCircleResultPresenter instance)
            {
                base.Initialize(instance);

                instance.JumpCircleCharacterUseCase = new JumpCircleCharacterUseCase.Factory().Create();
                instance.JumpCircleScoreUseCase = new JumpCircleScoreUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.JumpCircleResult, TimelineEntity.JumpCircleResult>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.WashSceneUseCase = new WashSceneUseCase.Factory().Create();
            }
        }
    }
}

/*
 * Gives the jump-circle game view one object through which it drives character, player, game
 * state, stage, score, music, timeline and scene routing. Almost every member simply forwards to
 * one of eight use cases, and events come back as observables taken straight from those use cases.
 * Factory.Initialize creates all eight, so no member works before it has run. A few members
 * combine use cases: building a stage from the score reads the level from the score use case, and
 * the obstacle check passes the player's position to the stage use case.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using UniRx;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Data.Entity;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary>
    /// Implements the presenter, timeline and music interfaces for the main jump-circle scene.
    /// </summary>
    public class JumpCirclePresenter :
    IPresenter,
    ITimelinePresenter<TimelineName.JumpCircle, TimelineEntity.JumpCircle>,
    IMusicPresenter<MusicName>
    {
        private JumpCircleCharacterUseCase JumpCircleCharacterUseCase { set; get; }

        private JumpCircleGameStateUseCase JumpCircleGameStateUseCase { set; get; }

        private JumpCirclePlayerUseCase JumpCirclePlayerUseCase { set; get; }

        private JumpCircleScoreUseCase JumpCircleScoreUseCase { set; get; }

        private JumpCircleStageUseCase JumpCircleStageUseCase { set; get; }

        /// <summary>
        /// The getter is public and the setter private, so outside code can read the music use case
        /// but only the Factory assigns it.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Like MusicUseCase, this can be read from outside but is set only during
        /// Factory.Initialize.
        /// </summary>
        public ITimelineUseCase<TimelineName.JumpCircle, TimelineEntity.JumpCircle> TimelineUseCase { get; private set; }

        /// <summary>
        /// Routing is used only to load the tutorial and result scenes and to watch the tutorial
        /// scene unload.
        /// </summary>
        private IRoutingUseCase RoutingUseCase { set; get; }

        public bool IsCharacterBoy()
        {
            return JumpCircleCharacterUseCase.IsCharacterBoy();
        }

        public bool IsCharacterGirl()
        {
            return JumpCircleCharacterUseCase.IsCharacterGirl();
        }

        /*----- Character -----*/
        public void SetNextCharacter()
        {
            JumpCircleCharacterUseCase.SetNextCharacter();
        }

        /*----- Character -----*/


        /*----- Player -----*/
        public void ApproachRun()
        {
            JumpCirclePlayerUseCase.ApproachRun();
        }

        public void Jump()
        {
            JumpCirclePlayerUseCase.Jump();
        }

        public void Land()
        {
            JumpCirclePlayerUseCase.Land();
        }

        public void FinishLandProcess()
        {
            JumpCirclePlayerUseCase.FinishLandProcess();
        }

        /// <summary>
        /// This is private and has one caller here, IsObstacleOfCurrentTile, which supplies the
        /// player's position to the stage use case.
        /// </summary>
        private PositionType GetPosition()
        {
            return JumpCirclePlayerUseCase.GetPosition();
        }

        /*----- Player -----*/


        /*----- GameState -----*/
        public void Ready()
        {
            JumpCircleGameStateUseCase.Ready();
        }

        public void Play()
        {
            JumpCircleGameStateUseCase.Play();
        }

        public void Result()
        {
            JumpCircleGameStateUseCase.Result();
        }

        /// <summary>
        /// Although it sits under the game-state heading, this forwards to the player use case.
        /// </summary>
        public void SetNextJump(JumpType jumpType)
        {
            JumpCirclePlayerUseCase.SetNextJump(jumpType);
        }

        /// <summary>
        /// Forwards to the player use case's EnableSetNextJumpType. Its result can be read back
        /// through CanSetNextJumpType.
        /// </summary>
        public void EnableCanSetNextJumpType()
        {
            JumpCirclePlayerUseCase.EnableSetNextJumpType();
        }

        public bool CanSetNextJumpType()
        {
            return JumpCirclePlayerUseCase.CanSetNextJumpType();
        }

        /// <summary>
        /// Reports the game-state use case's IsPlaying value.
        /// </summary>
        public bool IsPlayeing()
        {
            return JumpCircleGameStateUseCase.IsPlaying();
        }

        public JumpType GetCurrentJump()
        {
            return JumpCirclePlayerUseCase.GetCurrentJump();
        }

        /*----- GameState -----*/

        public IObservable<Unit> OnApproachRunAsObservable()
        {
            return JumpCirclePlayerUseCase.OnApproachRunAsObservable();
        }

        public IObservable<Unit> OnJumpAsObservable()
        {
            return JumpCirclePlayerUseCase.OnJumpAsObservable();
        }

        public IObservable<Unit> OnLandAsObservable()
        {
            return JumpCirclePlayerUseCase.OnLandAsObservable();
        }

        public IObservable<Unit> OnFinishLandProcessAsObservable()
        {
            return JumpCirclePlayerUseCase.OnFinishLandProcessAsObservable();
        }

        /// <summary>
        /// This and the next two observables come from the game-state use case, one for each state
        /// change, and each emits a GameStateType.
        /// </summary>
        public IObservable<GameStateType> OnChangeGameStateReadyObservable()
        {
            return JumpCircleGameStateUseCase.OnChangeGameStateReadyObservable();
        }

        public IObservable<GameStateType> OnChangeGameStatePlayObservable()
        {
            return JumpCircleGameStateUseCase.OnChangeGameStatePlayObservable();
        }

        public IObservable<GameStateType> OnChangeGameStateResultObservable()
        {
            return JumpCircleGameStateUseCase.OnChangeGameStateResultObservable();
        }

        /*----- Stage -----*/
        public void CreateStage(LevelType levelType)
        {
            JumpCircleStageUseCase.CreateStage(levelType);
        }

        /// <summary>
        /// The level is read from the score use case at the moment of the call, so the new stage
        /// matches the score reached so far.
        /// </summary>
        public void CreateStageByCurrentScore()
        {
            CreateStage(GetLevel());
        }

        public int GetCurrentTileCount()
        {
            return JumpCircleStageUseCase.GetCurrentTileCount();
        }

        /// <summary>
        /// Takes the player's current position from the player use case and asks the stage use case
        /// whether the current tile has an obstacle at that position.
        /// </summary>
        public bool IsObstacleOfCurrentTile()
        {
            return JumpCircleStageUseCase.IsObstacleOfCurrentTile(GetPosition());
        }

        public void MoveStage(JumpType jumpType)
        {
            JumpCircleStageUseCase.MoveStage(jumpType);
        }

        public bool ShouldCreateStage()
        {
            return JumpCircleStageUseCase.ShouldCreateStage();
        }

        /// <summary>
        /// Emits the StageEntity produced each time the stage use case creates a stage.
        /// </summary>
        public IObservable<StageEntity> OnCreateStageAsObservable()
        {
            return JumpCircleStageUseCase.OnCreateStageAsObservable();
        }

        /// <summary>
        /// Emits the JumpType passed to each MoveStage call that the stage use case reports.
        /// </summary>
        public IObservable<JumpType> OnMoveStageAsObservable()
        {
            return JumpCircleStageUseCase.OnMoveStageAsObservable();
        }
        /*----- Stage -----*/


        /*----- Score-----*/
        public int GetScore()
        {
            return JumpCircleScoreUseCase.GetScore();
        }

        /// <summary>
        /// This is private and used only by CreateStageByCurrentScore.
        /// </summary>
        private LevelType GetLevel()
        {
            return JumpCircleScoreUseCase.GetLevel();
        }

        public void IncreaseScore(JumpType jumpType)
        {
            JumpCircleScoreUseCase.IncreaseScore(jumpType);
        }

        public IObservable<int> OnChangeScoreAsObservable()
        {
            return JumpCircleScoreUseCase.OnChangeScoreAsObservable();
        }

        /// <summary>
        /// A separate stream from OnChangeScoreAsObservable, also taken from the score use case.
        /// </summary>
        public IObservable<int> OnChangeRewardScoreAsObservable()
        {
            return JumpCircleScoreUseCase.OnChangeRewardScoreAsObservable();
        }
        /*----- Score-----*/

        /*----- Scene -----*/
        public void LoadTutorialScene()
        {
            // The tutorial is loaded additively, so this scene stays loaded underneath it.
            // JumpCircleTutorialPresenter.UnLoadScene later unloads it by the same full scene
            // name.
            RoutingUseCase.LoadScene(SceneName.JumpCircle_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public IObservable<CAFU.Routing.Domain.Model.SceneModel> OnUnLoadTutorialSceneAsObservable()
        {
            // Watches for the unload of the tutorial scene, matched by the same full scene name
            // used to load it.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.JumpCircle_Tutorial.GetFullQualifiedSceneName());
        }

        public void LoadResultScene()
        {
            // The result scene is also loaded additively on top of the game scene.
            RoutingUseCase.LoadScene(SceneName.JumpCircle_Result.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }
        /*----- Scene -----*/

        public class Factory : DefaultPresenterFactory<JumpCirclePresenter>
        {
            /// <summary>
            /// The base initialization runs first, and then every use case this presenter forwards
            /// to is created and assigned.
            /// </summary>
            protected override void Initialize(JumpCirclePresenter instance)
            {
                base.Initialize(instance);

                instance.JumpCircleCharacterUseCase = new JumpCircleCharacterUseCase.Factory().Create();
                instance.JumpCircleGameStateUseCase = new JumpCircleGameStateUseCase.Factory().Create();
                instance.JumpCirclePlayerUseCase = new JumpCirclePlayerUseCase.Factory().Create();
                instance.JumpCircleScoreUseCase = new JumpCircleScoreUseCase.Factory().Create();
                instance.JumpCircleStageUseCase = new JumpCircleStageUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.JumpCircle, TimelineEntity.JumpCircle>.Factory().Create();

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}

/*
 * Runs one round of the negi-cutting game. The factory wires the use cases and then subscribes to
 * the timer's countdown streams. The round starts when the opening countdown ends, input is
 * switched off when the closing countdown begins, and when that countdown ends the score is stored
 * and the result scene is entered. Score updates from the cut use case are cached in Score
 * throughout. GameEnd hands that cached value to ScoreUserCase, where the result presenter reads
 * it back. Tap and cut calls and their streams all pass to the same CutNegiUseCase instance, so
 * every view shares one game state.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timer.Domain.UseCase;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.UseCase;
using JalsaTia.PribeTia.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
    public class CutNegiPresenter : ITimerPresenter,IPunctualBandPresenter,
        IMusicPresenter<MusicName>
    {
        /// <summary>
        /// Holds the latest value pushed by the score stream. It stays 0 if the stream never emits,
        /// and that 0 is what GameEnd would save.
        /// </summary>
        private int Score { get; set; }
        public string AnalyticsSceneName { get { return "negi"; } }
        private CutNegiUseCase CutNegiUseCase { get; set; }
        private ScoreUserCase ScoreUserCase { get; set; }
        private RoutingUseCase RoutingUseCase { get; set; }
        /// <summary>
        /// Passed to StartTimer in GameStart as the length of the round.
        /// </summary>
        private const float GAME_TIME = 20;

        public IMusicUseCase<MusicName> MusicUseCase
        {
            get;
            set;
        }

        public ITimerUseCase TimerUseCase { get; private set; }
        public IPunctualBandUseCase PunctualBandUseCase { get; private set; }
        /// <summary>
        /// Has no access modifier, so it is private. Only the factory assigns it.
        /// </summary>
        TransitionUseCase TransitionUseCase {get;set;}
        
        
        /// <summary>
        /// Must run after CutNegiUseCase is set, because its first line dereferences it. Each
        /// countdown subscription uses Take(1), so the presenter reacts to each phase once even if
        /// a stream fires again.
        /// </summary>
        private void Initialize()
        {
            CutNegiUseCase.OnCutNegiScoreAsObservable().Subscribe(a =>
            {
                // Caching the score here lets GameEnd save it without querying the use case at the
                // moment of the scene change.
                Score = a;
            });
            
            // 開始カウントダウンが終わったらゲーム開始
            this.OnEndStartAsObservable()
                .Take(1)
                .Subscribe(_ => 
                {
                    GameStart();
                });

            this.OnBeginFinishAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    // リザルト待機時間の間に操作をするとゲーム終了後に入れてしまうため、終了カウントダウンが始まったら操作不能にする
                    GamePause();
                });

            // 終了カウントダウンが終わったらゲーム終了
            this.OnEndFinishAsObservable()
                .Take(1)
                .Subscribe(_ => 
                {
                    GameEnd();
                });
        }
        
        public class Factory : DefaultPresenterFactory<CutNegiPresenter>
        {
            /// <summary>
            /// Every use case is assigned before instance.Initialize runs. Initialize subscribes
            /// through CutNegiUseCase and would throw a NullReferenceException if it were called
            /// first.
            /// </summary>
            protected override void Initialize(CutNegiPresenter instance)
            {
                base.Initialize(instance);
                instance.CutNegiUseCase = new CutNegiUseCase.Factory().Create();
                instance.ScoreUserCase = new ScoreUserCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.Initialize();
            }
        }

        /// <summary>
        /// ゲーム開始
        /// </summary>
        public void GameStart()
        {
            // Clears the stored negi score to 0 at the start of the round. GameEnd later
            // overwrites it with the final cached score.
            ScoreUserCase.SetNegiScore(0);
            // Turns on the shared EventActivator singleton. GamePause turns the same instance off
            // once the closing countdown begins.
            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
            this.StartTimer(GAME_TIME);
        }

        public void Tutorial()
        {
            // Loads the tutorial on top of the current scene, so this presenter and its state stay
            // alive. OnUnloadTutorialAsObservable reports when
            // CutNegiTutorialPresenter.UnloadScene removes that scene.
            RoutingUseCase.LoadScene(SceneName.CutNegi_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        /// <summary>
        /// ゲームを一時停止する
        /// </summary>
        public void GamePause()
        {
            // Deactivates the singleton that GameStart activated. Nothing in this class activates
            // it again after the round.
            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Deactivate();
        }

        /// <summary>
        /// ゲーム終了
        /// </summary>
        public void GameEnd()
        {
            // スコア登録
            ScoreUserCase.SetNegiScore(Score);
            // The result scene's presenter reads the score through ScoreUserCase.GetNegiScore, so
            // the save above must come before this transition.
            TransitionUseCase.Transition(SceneName.CutNegi_Result.GetFullQualifiedSceneName());
        }

        public void CountUp()
        {
            // Goes to the shared CutNegiUseCase, the same instance whose score and stock streams
            // the views observe.
            CutNegiUseCase.CountUp();
        }
        
        public System.IObservable<int> OnCutNegiScoreAsObservable()
        {
            return this.CutNegiUseCase.OnCutNegiScoreAsObservable();
        }
        
        public System.IObservable<int> OnCurrentCutNegiStockAsObservable()
        {
            return this.CutNegiUseCase.OnCurrentCutNegiStockAsObservable();
        }
        
        public void RightTapDown()
        {
            this.CutNegiUseCase.RightTapDown();
        }
        
        public System.IObservable<Unit> OnRightTapDownAsObservable()
        {
            return this.CutNegiUseCase.OnRightTapDownAsObservable();
        }

        public void LeftTapDown()
        {
            this.CutNegiUseCase.LeftTapDown();
        }
        
        public System.IObservable<Unit> OnLeftTapDownAsObservable()
        {
            return this.CutNegiUseCase.OnLeftTapDownAsObservable();
        }

        public void CutTrigger()
        {
            this.CutNegiUseCase.CutTrigger();
        }

        public System.IObservable<Unit> OnCutTriggerAsObservable()
        {
            return this.CutNegiUseCase.OnCutTriggerAsObservable();
        }
        
        public void CutDown()
        {
            this.CutNegiUseCase.CutDown();
        }
        
        public System.IObservable<Unit> OnCutDownAsObservable()
        {
            return this.CutNegiUseCase.OnCutDownAsObservable();
        }

        public int[] GetExciteVoiceScore()
        {
            // Both excite-voice lookups delegate to the use case, so the score list returned here
            // and the clip chosen for a score come from one source.
            return this.CutNegiUseCase.GetExciteVoiceScore();
        }
        
        public AudioClip GetExciteVoiceClip(int score)
        {
            return this.CutNegiUseCase.GetExciteVoiceClip(score);
        }
        
        public System.IObservable<Unit> OnUnloadTutorialAsObservable()
        {
            // AsUnitObservable drops the unload payload, so subscribers learn only that the
            // tutorial scene went away. Tutorial() loads it under the same full scene name, so the
            // load and the unload match.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.CutNegi_Tutorial.GetFullQualifiedSceneName()).AsUnitObservable();
        }
    }
}

/*
 * Runs the game theme tutorial overlay, which the theme scene loads additively on top of itself.
 * PlayShowTimeline plays Show and starts the Tutorial2 timeline once Show's director stops. The
 * close button plays Hide and unloads the tutorial scene once Hide's director stops; that unload
 * is the signal the theme scene waits for before showing itself. Tutorial state is exposed and
 * marked as watched through the game tutorial use case, and the selected pack and word type come
 * from the word use case.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.UseCase;
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    public class GameThemeTutorialPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<
            TimelineName.GameTheme_Tutorial,
            GameThemeTutorial
        >
    {
        private GameTutorialUseCase GameTutorialUseCase { get; set; }  // ゲームチュートリアルユースケース
        public IMusicUseCase<MusicName> MusicUseCase { get; set; } // 音楽ユースケース
        private RoutingUseCase RoutingUseCase { get; set; } // シーン遷移ユースケース
        public ITimelineUseCase<
            TimelineName.GameTheme_Tutorial,
            GameThemeTutorial
        > TimelineUseCase { get; private set; }  // タイムラインユースケース
        private IWordUseCase WordUseCase { get; set; } // 単語情報ユースケース

        /// <summary>
        /// 表示のタイムラインを再生する
        /// </summary>
        public void PlayShowTimeline()
        {
            // The stop notification comes from Show's director, so Tutorial2 starts only after
            // Show has finished rather than alongside it.
            this.GetPlayableDirector(TimelineName.GameTheme_Tutorial.Show).Play();

            // 表示のタイムラインを再生し終わったら、チュートリアル2のタイムラインを再生する
            this.GetPlayableDirector(TimelineName.GameTheme_Tutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPlayableDirector(TimelineName.GameTheme_Tutorial.Tutorial2).Play();
                });
        }
        /// <summary>
        /// 閉じるボタンをクリックしたときの処理
        /// </summary>
        public void OnClickButtonClose()
        {
            // The unload waits until Hide stops, so the hide animation is seen before the scene
            // disappears. That unload then fires the theme scene's one-shot subscription, which
            // plays its Show timeline.
            this.GetPlayableDirector(TimelineName.GameTheme_Tutorial.Hide).Play();

            // 閉じるタイムラインが再生し終わったらシーンを閉じる
            this.GetPlayableDirector(TimelineName.GameTheme_Tutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.RoutingUseCase.UnloadScene(SceneName.GameTheme_Tutorial.GetFullQualifiedSceneName());
                });
        }
        /// <summary>
        /// 選択したパックのタイプを取得する
        /// </summary>
        /// <returns></returns>
        public PackType GetSelectedPackType()
        {
            return WordUseCase.GetSelectedPackType();
        }
        /// <summary>
        /// 選択した単語のタイプを取得する
        /// </summary>
        /// <returns></returns>
        public WordType GetSelectedWordType()
        {
            return WordUseCase.GetSelectedWordModel().Type;
        }
        /// <summary>
        /// チュートリアルの状態を通知するストリームを生成する
        /// </summary>
        /// <returns></returns>
        public IObservable<bool> OnChangeTutorialAsObservable()
        {
            // The stream is passed through unchanged; the bool values are whatever tutorial state
            // the game tutorial use case publishes.
            return GameTutorialUseCase.OnChangeGameTutorialAsObservable();
        }
        /// <summary>
        /// ゲーム お題シーンのチュートリアルを見たことを保存する
        /// </summary>
        public void Watched()
        {
            // Recording that the tutorial was seen is left entirely to the game tutorial use case.
            GameTutorialUseCase.Watched();
        }
        public class Factory :
            DefaultPresenterFactory<GameThemeTutorialPresenter>
        {
            protected override void Initialize(GameThemeTutorialPresenter instance)
            {
                // Base initialization runs first, and then the five use cases this presenter reads
                // are assigned.
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<
                                                                  TimelineName.GameTheme_Tutorial,
                                                                  GameThemeTutorial
                                                              >.Factory().Create();
                instance.WordUseCase = new WordUseCase.Factory().Create();
                instance.GameTutorialUseCase = new GameTutorialUseCase.Factory().Create();
            }
        }
    }
}

/*
 * Drives the game theme scene. The back and OK buttons ask the transition use case to move to the
 * word-select scene or the classroom scene. The selected pack type, word type and word sprite are
 * read from the word use case on each call. StartScene loads the tutorial scene additively and
 * waits for that scene to unload before it plays the Show timeline, so the theme is revealed only
 * after the tutorial closes. The nested factory fills the use case properties after base
 * initialization, and every method here dereferences one of them.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.UseCase;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    /// <summary>
    /// ゲーム お題シーン
    /// </summary>
    public class GameThemePresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<
            TimelineName.GameTheme,
            GameTheme
        >
    {
        private RoutingUseCase RoutingUseCase { get; set; } // シーン遷移ユースケース
        private IWordUseCase WordUseCase { get; set; } // 単語情報ユースケース
        private TransitionUseCase TransitionUseCase { get; set; } // トランジションユースケース

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; } // 音楽ユースケース
        public ITimelineUseCase<
            TimelineName.GameTheme,
            GameTheme
        > TimelineUseCase { get; set; } // タイムラインユースケース

        /// <summary>
        /// 戻るボタンクリックしたときの処理
        /// </summary>
        public void OnClickButtonBack()
        {
            TransitionUseCase.Transition(SceneName.SelectWord.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// OKボタンクリックしたときの処理
        /// </summary>
        public void OnClickButtonOK()
        {
            TransitionUseCase.Transition(SceneName.GameClassroom.GetFullQualifiedSceneName());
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
            // The selected word model is fetched again on every call, so the result follows the
            // selection as it is when the call is made, not when the scene started.
            return WordUseCase.GetSelectedWordModel().Type;
        }
        /// <summary>
        /// 選択した単語の画像を取得する
        /// </summary>
        /// <returns></returns>
        public Sprite GetSelectedWordSprite()
        {
            return WordUseCase.GetSelectedWordModel().Sprite;
        }
        /// <summary>
        /// シーンを開始する
        /// </summary>
        public void StartScene()
        {
            // The tutorial is opened first and the unload stream is subscribed right after.
            // Take(1) ends the subscription after the first unload notification, so each
            // StartScene call plays Show at most once.
            OpenTutorial();

            // チュートリアル画面が閉じられたら次の処理に
            OnUnloadRecordingSceneAsObservable()
            .Take(1)
            .Subscribe(_ =>
            {
                this.GetPlayableDirector(TimelineName.GameTheme.Show).Play();
            });
        }
        /// <summary>
        /// チュートリアル画面を開く
        /// </summary>
        private void OpenTutorial()
        {
            // Additive mode keeps the theme scene loaded under the tutorial, so this presenter and
            // its pending subscription stay alive while the tutorial is shown.
            RoutingUseCase.LoadScene(SceneName.GameTheme_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }
        /// <summary>
        /// チュートリアル画面が解放されたことを通知するストリーム
        /// </summary>
        /// <returns></returns>
        private IObservable<Unit> OnUnloadRecordingSceneAsObservable()
        {
            // AsUnitObservable discards whatever value the routing stream carries. Callers learn
            // only that the tutorial scene was unloaded.
            return RoutingUseCase.OnUnloadSceneAsObservable(
                                                                SceneName.GameTheme_Tutorial
                                                            ).AsUnitObservable();
        }
        public class Factory :
            DefaultPresenterFactory<GameThemePresenter>
        {
            protected override void Initialize(GameThemePresenter instance)
            {
                // Base initialization runs before the use cases are assigned, so the properties
                // set below are not overwritten by it.
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.WordUseCase = new WordUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<
                                                                  TimelineName.GameTheme,
                                                                  GameTheme
                                                              >.Factory().Create();
            }
        }
    }
}

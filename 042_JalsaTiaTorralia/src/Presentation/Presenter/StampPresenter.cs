/*
 * Runs the stamp-list screen. A nested factory gives a new presenter its use cases. StartScene
 * then starts looping music, re-activates input, enables the game button and sets up a one-shot
 * watcher: when the show timeline stops, the back button takes the game button's state. Tapping a
 * game logs an analytics id, stores the chosen level and difficulty in the game use case, and
 * additively loads a scene. When that scene unloads, input and both buttons are enabled again. The
 * back button transitions to the menu scene.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Utility.Extension;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torralia.Presentation.Presenter
{
  public class StampPresenter :
    IBackButtonPresenter,
    IButtonGamesPresenter,
    IMusicPresenter<MusicName>,
    ITimelinePresenter<TimelineName.Stamp, TimelineEntity.Stamp>,
    IFirebaseAnalyticsPresenter
  {
    // ---------------------------------------------------------------------
    // Implementation of IFirebaseAnalyticsPresenter

    public string AnalyticsSceneName { get; } = "stamp";

    // ---------------------------------------------------------------------
    // Implementation of IButtonGamesPresenter
    //   シーンの読み込み時からゲームへの遷移時において、
    //   ゲームボタンが有効であるかを表すプロパティ。

    /// <inheritdoc />
    public bool ButtonGameEnabled { get; set; }

    // ---------------------------------------------------------------------
    // Implementation of IBackButtonPresenter

    /// <inheritdoc />
    public bool ButtonBackEnabled { get; set; }

    public IButtonGameUseCase ButtonGameUseCase { get; private set; }

    public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

    public ITimelineUseCase<TimelineName.Stamp, TimelineEntity.Stamp> TimelineUseCase { get; private set; }

    private IGameUseCase GameUseCase { get; set; }

    private IRoutingUseCase RoutingUseCase { get; set; }

    private ITransitionUseCase TransitionUseCase { get; set; }

    private IStageUseCase StageUseCase { get; set; }

    private IStampUseCase StampUseCase { get; set; }

    /// <summary>
    /// Read from the stage use case on every access and never cached, so unlock checks always use
    /// the current stage.
    /// </summary>
    private int CurrentStage => this.StageUseCase.CurrentStage;

    public class Factory : DefaultPresenterFactory<StampPresenter>
    {
      /// <summary>
      /// Every use case is assigned before instance.Initialize runs, so that method can rely on all
      /// of them being set.
      /// </summary>
      protected override void Initialize(StampPresenter instance)
      {
        base.Initialize(instance);

        instance.ButtonGameUseCase = new ButtonGameUseCase.Factory().Create();
        instance.GameUseCase = new GameUseCase.Factory().Create();
        instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
        instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
        instance.StageUseCase = new StageUseCase.Factory().Create();
        instance.StampUseCase = new StampUseCase.Factory().Create();
        instance.TimelineUseCase = new TimelineUseCase<
          TimelineName.Stamp,
          TimelineEntity.Stamp>.Factory().Create();
        instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

        instance.Initialize();
      }
    }

    private void Initialize()
    {
    }

    public void StartScene()
    {
      this.PlayMusic(MusicName.bgm_1, isLoop: true);
      this.StartObservingShowTimelineFinished();
      // Turns input back on through the shared event activator, and the game button is enabled
      // straight after.
      UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

      // 最初から、ゲームボタンを有効にしておく。
      this.ButtonGameEnabled = true;
    }

    /// <summary>
    /// スタンプ一覧エリア表示タイムラインの終了を監視する。
    /// </summary>
    private void StartObservingShowTimelineFinished()
    {
      // Take(1) handles only the first stop of the Show director, and the back button copies
      // whatever ButtonGameEnabled holds at that moment.
      this.GetPlayableDirector(TimelineName.Stamp.Show)
        .OnBehaviourStopAsObservable()
        .Take(1)
        .Subscribe(_ =>
        {
          // スタンプ一覧エリア表示タイムラインの再生が終わったら、
          // 戻るボタンをゲームボタンと同じ状態にする。
          this.ButtonBackEnabled = this.ButtonGameEnabled;
        });
    }

    /// <summary>
    /// Unlock state depends on the current stage as well as on the level and difficulty passed in.
    /// </summary>
    public bool IsGameUnlocked(GameLevel gameLevel, int difficultyLevel)
      => this.StampUseCase.IsUnlocked(this.CurrentStage, gameLevel, difficultyLevel);

    public AudioClip GetStampAreaVoice(GameLevel gameLevel, int difficultyLevel)
      => this.StampUseCase.GetStampAreaVoice(gameLevel, difficultyLevel);

    public Sprite GetTitleSprite() => this.StageUseCase.GetStampTitleSprite();

    public Sprite GetBackgroundSprite() => this.StageUseCase.GetStampBackgroundSprite();

    public void OnTapButtonGame(GameLevel gameLevel, int difficultyLevel)
    {
      // Flattens level and difficulty into one id: with an area count of 3, a level cast to 2 and
      // difficulty 1, the id is 3 * 2 + 1 = 7.
      var gameId = Constants.AREA_GAME_COUNT * (int)gameLevel + difficultyLevel;
      FirebaseAnalytics.Instance.LogEventTap(this.AnalyticsSceneName, "game", gameId.ToString());

      // Stored before the scene loads, so the loaded scene can read the selection from the game
      // use case.
      this.GameUseCase.GameLevel = gameLevel;
      this.GameUseCase.DifficultyLevel = difficultyLevel;

      // Subscribed before LoadScene so the unload is not missed; Take(1) ends this subscription
      // after the one visit, and each tap adds its own.
      this.RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Stamp_List)
        .Take(1)
        .Subscribe(_ =>
        {
          // ホーム画面に戻った時にボタン操作を再び有効にする。
          UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
          this.ButtonBackEnabled = true;
          this.ButtonGameEnabled = true;
        });

      this.RoutingUseCase.LoadScene(SceneName.Stamp_List, LoadSceneMode.Additive);
    }

    public void OnTapButtonBack()
    {
      // Needs the fully qualified scene name, built by the extension method, rather than the bare
      // enum value.
      this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
    }
  }
}

/*
 * Runs one timed item-collection round. The nested factory builds every use case and then calls
 * Initialize, which subscribes to the timer. The rush signal speeds up music and spawning, each
 * step tick spawns an item, and time-out stops the game and plays the finish timeline. When that
 * timeline stops, the collected count is evaluated and the result scene loads 1.5 seconds later.
 * Views call StartGame, report picks through GotCorrectItem and GotIncorrectItem, and react
 * through the observables exposed below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Routing.Domain.Model;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.Model;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityModule;
using Object = UnityEngine.Object;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
  public class ZiplocPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Ziploc, TimelineEntity.Ziploc>, IDialogControllablePresenter
  {
    /// <summary>
    /// These subjects stay private and are handed out only as observables, so views can listen but
    /// only this presenter emits.
    /// </summary>
    private ISubject<Unit> GotCorrectItemSubject { get; set; } = new Subject<Unit>();
    private ISubject<Unit> GotIncorrectItemSubject { get; set; } = new Subject<Unit>();
    private ISubject<Unit> SupportSubject { get; set; } = new Subject<Unit>();

    public class Factory : DefaultPresenterFactory<ZiplocPresenter> {
      /// <summary>
      /// Every use case must be assigned before instance.Initialize runs, since Initialize
      /// subscribes to them and reads the item list.
      /// </summary>
      protected override void Initialize(ZiplocPresenter instance)
      {
        base.Initialize(instance);
        instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
        instance.TimelineUseCase = new TimelineUseCase<TimelineName.Ziploc, TimelineEntity.Ziploc>.Factory().Create();
        instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
        instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
        instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
        instance.ZiplocTimerUseCase = new ZiplocTimerUseCase.Factory().Create();
        instance.ZiplocItemUseCase = new ZiplocItemUseCase.Factory().Create();
        instance.ZiplocItemSpawnerUseCase = new ZiplocItemSpawnerUseCase.Factory().Create();
        instance.ZiplocItemCountUseCase = new ZiplocItemCountUseCase.Factory().Create();
        instance.ZiplocFatherUseCase = new ZiplocFatherUseCase.Factory().Create();
        instance.ZiplocEvaluationUseCase = new ZiplocEvaluationUseCase.Factory().Create();
        // The point store is opened on the save path under this game's key, and GetHighScore reads
        // from it.
        instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, Constants.KeyValueKeys.Ziploc);
        instance.Initialize();
      }
    }

    public ZiplocPresenter()
    {
    }

    public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
    public ITimelineUseCase<TimelineName.Ziploc, TimelineEntity.Ziploc> TimelineUseCase { get; private set; }
    public IRoutingUseCase RoutingUseCase { get; private set; }
    
    public bool GameStarted { get; private set; }

    /// <summary>
    /// The list is filled once in Initialize and stays null until then, so StartGame and
    /// GetZiplocItemModel depend on Initialize having run.
    /// </summary>
    private IList<IZiplocItemModel> ZiplocItemModelList { get; set; }

    private TransitionUseCase TransitionUseCase { get; set; }
    private ZiplocTimerUseCase ZiplocTimerUseCase { get; set; }
    private ZiplocItemUseCase ZiplocItemUseCase { get; set; }
    private ZiplocItemSpawnerUseCase ZiplocItemSpawnerUseCase { get; set; }
    private ZiplocItemCountUseCase ZiplocItemCountUseCase { get; set; }
    private ZiplocFatherUseCase ZiplocFatherUseCase { get; set; }
    private ZiplocEvaluationUseCase ZiplocEvaluationUseCase { get; set; }
    private PointUseCase PointUseCase { get; set; }

    private void Initialize()
    {
      ZiplocItemUseCase.InitializeSubject();
      ZiplocItemModelList = ZiplocItemUseCase.GetZiplocItemModels();
      // The count is reset here because evaluation at the end reads the same counter that
      // GotCorrectItem increments.
      ZiplocItemCountUseCase.ResetCount();
      
      // First() makes the rush switch happen once, even if the timer signals again. The 1.2 pitch
      // stays until time-out or GoBackToMenu sets it back to 1.0.
      ZiplocTimerUseCase.OnRushTimingAsObservable()
        .First()
        .Subscribe(_ =>
        {
          ZiplocItemSpawnerUseCase.SetRushMode(true);
          this.SetPitch(1.2f);
          this.GetPlayableDirector(TimelineName.Ziploc.Rush).Play();
        });
      
      ZiplocTimerUseCase.OnStepSpawnAsObservable()
        .Subscribe(_ =>
        {
          ZiplocItemSpawnerUseCase.StepSpawn();
        });
      
      // First() keeps the stop, music swap and finish timeline from running twice. Main music
      // replaces the game track at normal pitch.
      OnTimeCompleteAsObservable()
        .First()
        .Subscribe(_ =>
        {
          StopGame();
          this.SetPitch(1.0f);
          this.StopMusic();
          this.PlayMusic(MusicName.Main, true,true);
          this.GetPlayableDirector(TimelineName.Ziploc.Finish).Play();
        });

      // This subscription is attached now, before the finish timeline is ever played, so its first
      // stop triggers evaluation and the delayed transition exactly once.
      PlayableDirector finishTimeline = this.GetPlayableDirector(TimelineName.Ziploc.Finish);
      finishTimeline.OnBehaviourStopAsObservable()
        .First()
        .Subscribe(_ =>
        {
          ZiplocEvaluationUseCase.Evaluate(ZiplocItemCountUseCase.GetCount());
          Observable.Timer(TimeSpan.FromSeconds(1.5))
            .Subscribe(__ =>
              TransitionUseCase.Transition(SceneName.Ziploc_Result.GetFullQualifiedSceneName()));
        });
    }
    
    public void StartGame()
    {
      EventActivator.Instance.Activate();
      this.PlayMusic(MusicName.Ziploc, true, true);
      ZiplocTimerUseCase.Start();
      GameStarted = true;

      // Ids are taken in list order, and the correct id is passed separately alongside them.
      int[] itemIds = ZiplocItemModelList.Select(model => model.Id).ToArray();
      ZiplocItemSpawnerUseCase.StartSpawn(itemIds, ZiplocItemUseCase.GetCorrectId());
    }

    public void StopGame()
    {
      EventActivator.Instance.Deactivate();
      GameStarted = false;
      ZiplocItemSpawnerUseCase.StopSpawn();
    }

    public void OpenTutorial()
    {
      RoutingUseCase.LoadScene(
        SceneName.Ziploc_Tutorial.GetFullQualifiedSceneName(),
        LoadSceneMode.Additive);
    }
    
    /// <summary>
    /// The index is not checked here, so an out-of-range value fails inside the list's own indexer.
    /// </summary>
    public IZiplocItemModel GetZiplocItemModel(int index) {
      return ZiplocItemModelList[index];
    }

    public AudioClip GetSupportVoice() {
      return ZiplocFatherUseCase.GetRandomSupportVoice();
    }

    public int GetCorrectId() {
      return ZiplocItemUseCase.GetCorrectId();
    }

    public Sprite GetCorrectSprite() {
      return ZiplocItemUseCase.GetCorrectItemSprite();
    }

    public void GotCorrectItem()
    {
      ZiplocItemCountUseCase.CountUp();
      // Counting up happens before the check, so support fires on the 2nd, 4th and 6th correct
      // item, and so on. For example, a count of 3 gives 3 % 2 = 1 and emits nothing. Support is
      // emitted before the correct-item notice.
      if(ZiplocItemCountUseCase.GetCount() % 2 == 0)
        SupportSubject.OnNext(Unit.Default);
      GotCorrectItemSubject.OnNext(Unit.Default);
    }

    public void GotIncorrectItem()
    {
      GotIncorrectItemSubject.OnNext(Unit.Default);
    }

    /// <summary>
    /// The value is reloaded from storage on every call, so a score saved since the last call is
    /// picked up.
    /// </summary>
    public int GetHighScore() {
      PointUseCase.Load();
      return PointUseCase.Point;
    }

    /// <summary>
    ///   ポーズ時の時間停止
    /// </summary>
    public void Pause()
    {
      // Spawning stops alongside the timer so that no items appear while paused.
      ZiplocTimerUseCase.Pause();
      ZiplocItemSpawnerUseCase.StopSpawn();
    }

    /// <summary>
    ///   ポーズ時の時間停止かいじょ
    /// </summary>
    public void Resume()
    {
      // ResumeSpawn is used rather than StartSpawn, so the ids given at StartGame are not passed
      // again.
      ZiplocTimerUseCase.Resume();
      ZiplocItemSpawnerUseCase.ResumeSpawn();
    }

    public void GoBackToMenu()
    {
      // The pitch is reset first, since a rush may have left it at 1.2 before leaving.
      this.SetPitch(1.0f);
      TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
    }
    
    public IObservable<Unit> OnEndStartAsObservable()
    {
      // Each call builds a new observable from the show timeline's stop event.
      return this.GetPlayableDirector(TimelineName.Ziploc.Show).OnBehaviourStopAsObservable().AsUnitObservable();
    }
    
    public IObservable<Unit> OnUnloadTutorialAsObservable()
    {
      return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Ziploc_Tutorial).AsUnitObservable();
    }

    public IObservable<Unit> OnBeginFinishAsObservable()
    {
      // This fires when the finish timeline starts playing, which happens inside the time-out
      // handler set up in Initialize.
      return this.GetPlayableDirector(TimelineName.Ziploc.Finish).OnBehaviourPlayAsObservable().AsUnitObservable();
    }

    /// <summary>
    ///   タイマーの残り時間購読
    /// </summary>
    public IObservable<float> OnRemainTimePercentageAsObservable()
    {
      return ZiplocTimerUseCase.OnRemainTimePercentageAsObservable();
    }

    /// <summary>
    ///   タイマーの時間切れ時の通知イベント購読
    /// </summary>
    public IObservable<Unit> OnTimeCompleteAsObservable()
    {
      return ZiplocTimerUseCase.OnTimeCompleteAsObservable();
    }
    
    /// <summary>
    ///  ItemSpawnの時間を見て生成している通知
    /// </summary>
    public IObservable<int> OnSpawnAsObservable()
    {
      return ZiplocItemSpawnerUseCase.OnSpawnAsObservable();
    }
    
    /// <summary>
    ///  ItemSpawnの時間を見て生成している
    /// </summary>
    /// <returns>通知なし</returns>
    public IObservable<Unit> OnStepSpawnAsObservable()
    {
      return ZiplocItemSpawnerUseCase.OnStepSpawnAsObservable();
    }

    /// <summary>
    ///   正しいアイテムを読んだ時の通知
    /// </summary>
    /// <returns>今のアイテム数(int)</returns>
    public IObservable<int> OnCountUpAsObservable()
    {
      return ZiplocItemCountUseCase.OnCountUpAsObservable();
    }
    
    public IObservable<Unit> OnSupportAsObservable()
    {
      // Only the every-second-correct-item signal from GotCorrectItem flows through here.
      return SupportSubject.AsUnitObservable();
    }
    
    public IObservable<Unit> OnTimerPauseAsObservable()
    {
      return ZiplocTimerUseCase.OnTimerPauseAsObservable();
    }
    
    public IObservable<Unit> OnTimerResumeAsObservable()
    {
      return ZiplocTimerUseCase.OnTimerResumeAsObservable();
    }
    
    /// <summary>
    ///  正解のアイテムを読んだ時の通知
    /// </summary>
    public IObservable<Unit> OnGotCorrectItemAsObservable()
    {
      return GotCorrectItemSubject.AsObservable();
    }
    
    /// <summary>
    ///  不正解のアイテムを読んだ時の通知
    /// </summary>
    public IObservable<Unit> OnGotIncorrectItemAsObservable()
    {
      return GotIncorrectItemSubject.AsObservable();
    }
    
    /// <summary>
    ///   PauseなどSceneが失われたときのリセット用のメソッド
    /// </summary>
    public void ClearZiplocItemModelList()
    {
      ZiplocItemUseCase.ClearZiplocItemModelList();
    }
    
    public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
    {
      // Unlike the tutorial scene, the dialog scene is matched by a literal name rather than a
      // SceneName value.
      return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
    }
  }
}

/*
 * Runs the map scene's startup. It logs the map view, switches the event activator off and, once
 * the presenter reports initialization, chooses between a fresh start and a resumed one. A fresh
 * start plays title music and loads the tutorial after one second, then chains timelines. Tutorial
 * unload plays Subject, Subject's stop plays Start one second later, and Start's stop restores
 * game music, reactivates events and plays Open. A resumed start jumps Open straight to its end.
 * Load and Start run after the handler is subscribed.
 */
namespace JalsaTia.Solbevio.Presentation.View.Map
{

  using CAFU.Core.Presentation.View;
  using JalsaTia.Solbevio.Presentation.Presenter;
  using JalsaTia.Solbevio.Presentation.Presenter.Map;
  using CAFU.Core.Presentation.Presenter;
  using CAFU.Music.Presentation.Presenter;
  using JalsaTia.Solbevio.Application.Enumerates;
  using UniRx;
  using UniRx.Triggers;
  using System;
  using UnityEngine.Playables;
  using CAFU.Timeline.Presentation.Presenter;
  using JalsaTia.Solbevio.Data.Entity;
  using UnityModule;

  /// <summary>
  /// MapのViewのController
  /// </summary>
  public class Controller : Controller<Controller, MapPresenter, MapPresenter.Factory>
  {
    protected override void OnStart()
    {
      base.OnStart();

      JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("map");

      // The activator stays off until a start path reactivates it: after the Start timeline, or at
      // once when resuming.
      Singleton<EventActivator>.Instance.Deactivate();

      this.GetPresenter().InitializedAsObservable.Subscribe(started =>
      {
        if (!started)
        {
          this.GetPresenter().PlayMusic(MusicName.Title, true, true);

          var startPlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.Map.Start);
          var subjectPlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.Map.Subject);

          startPlayableDirector.OnGraphStartAsObservable().Subscribe(_ =>
          {
            // 演出終了までBGMは止める
            this.GetPresenter().StopMusic();
          })
            .AddTo(this);

          startPlayableDirector.OnBehaviourStopAsObservable().Subscribe(_ =>
          {
            // 演出が終了したらBGMを流す
            this.GetPresenter().PlayMusic(MusicName.Game, true, true);
            Singleton<EventActivator>.Instance.Activate();
            // Open's play and pause drive the dice button's visibility and clickability.
            this.GetPresenter().GetPlayableDirector(TimelineName.Map.Open).Play();
          })
            .AddTo(this);

          // 演出の画面暗転終了から1秒後にシーン開始演出を再生する
          subjectPlayableDirector.OnBehaviourStopAsObservable().SelectMany(_ => Observable.Timer(TimeSpan.FromSeconds(1)))
            .Subscribe(_ =>
            {
              startPlayableDirector.Play();
            })
            .AddTo(this);

          // 演出開始終了で
          // 次の演出を開始
          this.GetPresenter().OnUnloadTutorialAsObservable()
            .Subscribe(_ =>
            {
              subjectPlayableDirector.Play();
            })
          .AddTo(this);

          // 1秒遅らせるのは，この処理が演出内に書かれていると，演出が完了しないため，そのためUniRxで管理している
          Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => 
          {
            this.GetPresenter().LoadTutorial();
          })
            .AddTo(this);
        }
        else
        {
          Singleton<EventActivator>.Instance.Activate();
          this.GetPresenter().PlayMusic(MusicName.Game, true, true);

          // ティーチャーモードで起動した場合、最初から始めるとき
          // 表示させるときの演出を飛ばして、表示時の状態で始める
          var openPlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.Map.Open);
          // Setting time to duration before Play makes the Open timeline start at its last frame,
          // so its end state appears at once.
          openPlayableDirector.time = openPlayableDirector.duration;
          openPlayableDirector.Play();
        }
      });

      // Load is called before Start, and Start's returned subscription is tied to this
      // controller's lifetime.
      this.GetPresenter<MapPresenter>().Load();
      this.GetPresenter<MapPresenter>().Start()
        .AddTo(this);
    }
  }
}

/*
 * Runs the stacked pork cutlet bento scene as a chain of timelines. Show plays first, and when a
 * timeline stops, the next food is readied. Dropping that food plays the next timeline: Rice1
 * plays Put1, Rice2 plays Put2_ShowUI, and Pork plays Clear. The BGM fades out while Clear plays
 * and fades back in when it stops. Every subscription is bound to this controller with AddTo. The
 * extension at the end routes presenter lookups to the singleton controller.
 */
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine.Playables;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Utility;
using FoodType = JalsaTia.Obdara.Application.Enumerate.StackPorkCutletBento.FoodType;
using UnityModule;
using UnityEngine;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;


namespace JalsaTia.Obdara.Presentation.View.StackPorkCutletBento
{
  public class Controller : CAFU.Core.Presentation.View.Controller<Controller, StackPorkCutletBentoPresenter, StackPorkCutletBentoPresenter.Factory>
  {
    protected override void OnAwake()
    {
      base.OnAwake();

      // With multi-touch off, only one touch is reported at a time, so a second finger cannot join
      // a food drag.
      Input.multiTouchEnabled = false;
    }

    protected override void OnStart()
    {
      base.OnStart();

      FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(SceneName.StackPorkCutletBento.ToString().CamelToSnake());

      Singleton<EventActivator>.Instance.Deactivate();

      this.GetPresenter().PlayMusic(Application.Enumerate.MusicName.Bgm3, isLoop:true, queue:true);

      var showPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.StackPorkCutletBento, TimelineEntity.StackPorkCutletBento>(TimelineName.StackPorkCutletBento.Show);
      var put1PlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.StackPorkCutletBento, TimelineEntity.StackPorkCutletBento>(TimelineName.StackPorkCutletBento.Put1);
      var put2PlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.StackPorkCutletBento, TimelineEntity.StackPorkCutletBento>(TimelineName.StackPorkCutletBento.Put2_ShowUI);
      var clearPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.StackPorkCutletBento, TimelineEntity.StackPorkCutletBento>(TimelineName.StackPorkCutletBento.Clear);

      // Each food is readied only when the previous timeline stops, so Rice1 becomes available
      // only after Show has finished playing.
      this.ReadyFoodOnEndPlayableDirector(showPlayableDirector, FoodType.Rice1);
      this.ReadyFoodOnEndPlayableDirector(put1PlayableDirector, FoodType.Rice2);
      this.ReadyFoodOnEndPlayableDirector(put2PlayableDirector, FoodType.Pork);

      // Drops are filtered by food type, so dropping Rice2 plays Put2_ShowUI and dropping any
      // other food does nothing here.
      this.PlayPlayableDirectorOnDropFood(FoodType.Rice1, put1PlayableDirector);
      this.PlayPlayableDirectorOnDropFood(FoodType.Rice2, put2PlayableDirector);
      this.PlayPlayableDirectorOnDropFood(FoodType.Pork, clearPlayableDirector);

      // The fade-out and fade-in are tied to the Clear timeline's play and stop, so the music dips
      // only during that closing sequence.
      clearPlayableDirector.OnBehaviourPlayAsObservable()
        .Subscribe(_ =>
        {
          FadeoutBGM();
        })
        .AddTo(this);

      clearPlayableDirector.OnBehaviourStopAsObservable()
        .Subscribe(_ =>
        {
          FadeinBGM();
        })
        .AddTo(this);

      // Show starts only after every handler is subscribed, so its stop event reaches
      // ReadyFood(Rice1).
      showPlayableDirector.PlayWithLog(SceneName.StackPorkCutletBento);
    }

    void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector,FoodType foodType)
    {
      playableDirector.OnBehaviourStopAsObservable()
        .Subscribe(_ =>
        {
          this.GetPresenter().ReadyFood(foodType);
        })
        .AddTo(this);
    }

    void PlayPlayableDirectorOnDropFood(FoodType foodType, PlayableDirector playableDirector)
    {
      this.GetPresenter().OnDropFoodAsObservable()
        .Where(foodModel => foodModel.FoodType == foodType)
        .Subscribe(_ =>
        {
          playableDirector.PlayWithLog(SceneName.StackPorkCutletBento);
        })
        .AddTo(this);
    }

    /// <summary>
    /// Tweens from 1.0 to 0.0 and passes each emitted value to SetVolume. The third argument is 3.0
    /// here and 1.0 in FadeinBGM, so the fade-out is the longer one.
    /// </summary>
    void FadeoutBGM()
    {
      ObservableTween.Tween(1.0f, 0.0f, 3.0f)
        .Subscribe(volume =>
        {
          this.GetPresenter().SetVolume(volume);
        })
        .AddTo(this);
    }

    void FadeinBGM()
    {
      ObservableTween.Tween(0.0f, 1.0f, 1.0f)
        .Subscribe(volume =>
        {
          this.GetPresenter().SetVolume(volume);
        })
        .AddTo(this);
    }

    /// <summary>
    /// Resetting to full volume means a fade cut short by destruction does not leave the volume
    /// lowered.
    /// </summary>
    protected override void OnDestroy()
    {
      this.GetPresenter().SetVolume(1);
    }
  }

  public static class ViewExtension
  {
    /// <summary>
    /// The view argument is ignored: any IView gets the presenter of Controller.Instance, so a live
    /// controller must exist in the scene.
    /// </summary>
    public static StackPorkCutletBentoPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
    {
      return Controller.Instance.Presenter;
    }
  }
}

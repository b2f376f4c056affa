/*
 * Runs the centrifugation minigame. StartScene loads the tutorial scene on top of this one; when
 * it unloads, the Show timeline plays and then calls Start. Finish stops the timer and plays Hide.
 * When Hide ends, NextScene stores the rotation count as points, logs it and moves to the result
 * scene. Pause and Resume switch Unity's time scale together with the timer.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;
using CAFU.Rotator.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Rotator.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using CAFU.Timer.Presentation.Utility;
using JalsaTia.Norterel.Application;
using UnityEngine.Playables;
using JalsaTia.Norterel.Data.Entity;
using CAFU.ResumePause.Presentation.Presenter;
using ExtraLinq;
using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;
using CAFU.Core.Presentation.View;
using UnityEngine;
using System;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public partial class CentrifugationPresenter : IRotatorPresenter, IPointPresenter, IButtonTransitionPresenter, IMusicPresenter<MusicName>,
	    IPausablePresenter, ITimelinePresenter<TimelineName.Centrifugation,TimelineEntity.Centrifugation>,ITimerPresenter,IDialogControllablePresenter,IAnalyticsPresenter, IResumePausePresenter
    {
	    public class Factory : DefaultPresenterFactory<CentrifugationPresenter>
	    {
		    /// <summary>
		    /// Assigns all seven use cases; every one of them except RoutingUseCase has a private
		    /// setter, so they get their values only here.
		    /// </summary>
		    protected override void Initialize(CentrifugationPresenter instance)
		    {
			    base.Initialize(instance);
			    instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
			    instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
			    instance.TimerUseCase = new TimerUseCase.Factory().Create();
			    instance.RotatorUseCase = new RotatorUseCase.Factory().Create(true);
			    // Points are read and written in Norterel.kv under the key "Centrifugation", the
			    // string that nameof yields for that constant.
			    instance.PointUseCase =
					new PointUseCase.Factory().Create(Constants.KeyValueSavePath, Constants.KeyValueKeys.Centrifugation);
			    instance.TimelineUseCase = new TimelineUseCase<TimelineName.Centrifugation,
				    TimelineEntity.Centrifugation>.Factory().Create();
			    instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
		    }
	    }
	    public JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase TransitionUseCase { get; private set; }
	    public IRoutingUseCase RoutingUseCase { get; set; }
	    public ITimerUseCase TimerUseCase { get; private set; }
	    public IRotatorUseCase RotatorUseCase { get; private set; }
	    public IPointUseCase PointUseCase { get; private set; }
	    public ITimelineUseCase<TimelineName.Centrifugation,TimelineEntity.Centrifugation> TimelineUseCase { get; private set; }
	    public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
	    public bool IsPlaying => this.IsPlayingTimer();
	    /// <summary>
	    /// Taken straight from the timer use case, so the pause button's icon follows the timer's
	    /// playing state.
	    /// </summary>
	    public IObservable<bool> IsPlayingAsObservable => TimerUseCase.IsPlayingAsObservable;
	    
	    public List<IDisposable> PitchDisposables { get; set; } = new List<IDisposable>();
	    List<IDisposable> Disposables { get; set; } = new List<IDisposable>();
	    /// <summary>
	    /// Emits true on Pause and false on Resume, each time after Time.timeScale has been
	    /// changed.
	    /// </summary>
	    public Subject<bool> PauseSubject { get; } = new Subject<bool>();

	    public void Stop()
	    {
		    this.StopTimer();
		    Disposables.Each(x=>x.Dispose());
	    }

		public void Resume()
	    {
		    this.ResumeTimer();
		    Time.timeScale = 1;
		    PauseSubject.OnNext(false);
	    }

		public void Pause()
	    {
		    this.PauseTimer();
		    // A time scale of 0 makes Time.deltaTime zero, so frame-scaled motion halts while
		    // paused; Resume sets it back to 1.
		    Time.timeScale = 0;
		    PauseSubject.OnNext(true);
	    }
	    
	    public void StartScene()
	    {
		    this.LoadPoint();
		    this.ResetPoint();
		    // Resolves to "Norterel_Centrifugation_Tutorial"; the additive load keeps this scene
		    // open underneath.
		    const SceneName tutorialScene = SceneName.Centrifugation_Tutorial;
		    RoutingUseCase.LoadScene(tutorialScene.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		    // Take(1) reacts only to the first unload of the tutorial scene, then plays Show and
		    // runs Start when that director stops.
		    RoutingUseCase.OnUnloadSceneAsObservable(tutorialScene)
			    .Take(1)
			    .Subscribe(_ => PlayTimeline(TimelineName.Centrifugation.Show, Start));
	    }

	    public void Finish()
	    {
		    // Stop runs before Hide plays, so the timer is stopped before NextScene reads the
		    // rotation count.
		    Stop();
		    PlayTimeline(TimelineName.Centrifugation.Hide, NextScene);
	    }

	    void NextScene()
	    {
		    // For example, 120 rotations are set as points, saved, logged as score 120 under
		    // "centrifugation", and the game then moves to "Norterel_ResultCentrifugation".
		    var point = this.GetTotalRotationCount();
		    this.SetPoint(point);
		    this.SavePoint();
		    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventScore(AnalyticsSceneName, point);
		    TransitionUseCase.Transition(SceneName.ResultCentrifugation.GetFullQualifiedSceneName());
	    }
	    
	    void PlayTimeline(TimelineName.Centrifugation timeline,Action action=null)
	    {
		    var player = this.GetPlayableDirector(timeline);
		    // The Where drops stop events when no action was given, so a call without a callback
		    // only replays the timeline.
		    player.OnBehaviourStopAsObservable()
			    .Where(_=>action!=null)
			    .Subscribe(_=> action());
		    player.Stop();
		    player.Play();
	    }
	    
	    public string AnalyticsSceneName => "centrifugation";
    }
}

/*
 * Runs the menu scene. It starts the main music and calls EventActivator's Activate after the Show
 * timeline stops. Before each button-driven transition, it sets the flags that later scenes read:
 * PracticeMode before Coat or Fry, and BackTitleScene before Skill. It keeps two point stores
 * under Constants.KVSPath. "Point" holds the last round's score, and "TotalPoint" holds a running
 * total. The Factory loads both once every use case is assigned.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View.Ui.GenericInput;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Presentation.View;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using System;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class MenuPresenter
        : IBackButtonPresenter
        , IMusicPresenter<MusicName>
        , ITimelinePresenter<TimelineName.Menu, TimelineEntity.Menu>
        , IPointPresenter
        , IFirebaseAnalyticsPresenter
    {
        /// <summary>
        /// This starts enabled, so the back button works unless something sets it to false.
        /// </summary>
        public bool ButtonBackEnabled { get; set; } = true;
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Menu, TimelineEntity.Menu> TimelineUseCase { get; private set; }
        public IPointUseCase PointUseCase { get; private set; }
        PracticeUseCase PracticeUseCase { get; set; }
        TransitionUseCase TransitionUseCase { get; set; }
        BackSceneUseCase BackSceneUseCase { get; set; }
        /// <summary>
        /// This store is separate from PointUseCase and uses the "TotalPoint" key, so changes here
        /// do not touch the last round's score.
        /// </summary>
        IPointUseCase TotalPointUseCase { get; set; }

        public string AnalyticsSceneName => "menu";

        void Initialize()
        {
            TotalPointUseCase.Load();
            PointUseCase.Load();
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain);
            StartObservingShowTimelineStopped();
        }

        void StartObservingShowTimelineStopped()
        {
            // This has no Take, so Activate runs every time the Show director stops.
            this.GetPlayableDirector(TimelineName.Menu.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => EventActivator.Instance.Activate());
        }

        public void OnTapButtonCertification()
        {
            // Clearing the flag before moving to Coat means FryPresenter later runs the
            // certification path: the real correctness check, saving, and Result.
            PracticeUseCase.PracticeMode = false;
            TransitionUseCase.Transition(SceneName.Coat.GetFullQualifiedSceneName());
        }

        public void OnTapButtonPractice()
        {
            // Practice goes straight to Fry with the flag set, which skips Coat.
            PracticeUseCase.PracticeMode = true;
            TransitionUseCase.Transition(SceneName.Fry.GetFullQualifiedSceneName());
        }

        public void OnTapButtonSkill()
        {
            // Cleared before moving to Skill. The Skill scene reads this flag, so it must be set
            // first.
            BackSceneUseCase.BackTitleScene = false;
            TransitionUseCase.Transition(SceneName.Skill.GetFullQualifiedSceneName());
        }

        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void PerformTranstionToResult()
        {
            TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName());
        }

        public int GetTotalPoint()
        {
            return TotalPointUseCase.Point;
        }

        /// <summary>
        /// This only sets the value; SaveTotalPoint must be called afterwards to persist it.
        /// </summary>
        public void SetTotalPoint(int totalPoint)
        {
            TotalPointUseCase.Point = totalPoint;
        }

        public void SaveTotalPoint()
        {
            TotalPointUseCase.Save();
        }

        public IObservable<int> GetTotalPointAsObservable()
        {
            return TotalPointUseCase.PointAsObservable;
        }

        /// <summary>
        /// Assigns both point stores before calling Initialize, which loads them.
        /// </summary>
        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Menu, TimelineEntity.Menu>.Factory().Create();
                instance.PracticeUseCase = new PracticeUseCase.Factory().Create();
                instance.BackSceneUseCase = new BackSceneUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TotalPointUseCase = new PointUseCase.Factory().Create(Constants.KVSPath, "TotalPoint");
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KVSPath, "Point");
                instance.Initialize();
            }
        }
    }
}

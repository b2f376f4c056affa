/*
 * Shows the skill list screen. It loads the stored running total, publishes the current rank
 * number to listeners, and plays either the normal or the maximum-score Show timeline depending on
 * whether the total has reached the maximum. The back button returns to the Skill scene. The
 * factory wires all use cases before loading the total, and StartScene relies on that load having
 * happened.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;

using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using Domain.UseCase;
using Domain.Model;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class SkillListPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Skill, TimelineEntity.Skill>, ISkillRankPresenter, IButtonTransitionPresenter
    {
        public IPointUseCase TotalPointUseCase { get; set; }

        public DigitUseCase DigitUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Skill, TimelineEntity.Skill> TimelineUseCase { get; private set; }
        public TransitionUseCase TransitionUseCase { get; set; }
        public RankUseCase RankUseCase { get; set; }
        
        GaugeUseCase GaugeUseCase { get; set; }
        public string AnalyticsSceneName { get { return "skill_list"; } }

        public IObservable<int> CurrentRankAsObservable { get { return CurrentRankSubject; } }
        /// <summary>
        /// A ReplaySubject keeps the ranks it was given, so a view that subscribes after StartScene
        /// still receives the rank.
        /// </summary>
        ReplaySubject<int> CurrentRankSubject = new ReplaySubject<int>();

        void Initialize()
        {
            TotalPointUseCase.Load();
        }

        public void StartScene()
        {
            // Each StartScene call pushes another rank value to the subject.
            CurrentRankSubject.OnNext(this.GetCurrentRankModel().RankNumber);

            var point = TotalPointUseCase.Point;
            // Totals at or above the maximum get the Show1111 timeline; anything lower gets Show.
            if(point >= Constants.MaxPoint)
            {
                var playableDirector1111 = this.GetPlayableDirector(TimelineName.Skill.Show1111);
                playableDirector1111.Play();
            }
            else
            {
                var playableDirector = this.GetPlayableDirector(TimelineName.Skill.Show);
                playableDirector.Play();
            }
        }

        // ButtonBack
        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Skill.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<SkillListPresenter>
        {
            protected override void Initialize(SkillListPresenter instance)
            {
                base.Initialize(instance);
                
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Skill, TimelineEntity.Skill>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.TotalPointUseCase = new PointUseCase.Factory().Create(Constants.KVSPath, "TotalPoint"); 

                instance.RankUseCase = new RankUseCase.Factory().Create();
                instance.GaugeUseCase = new GaugeUseCase.Factory().Create();
                instance.DigitUseCase = new DigitUseCase.Factory().Create();

                // Runs last, after TotalPointUseCase is assigned, because loading needs it.
                instance.Initialize();
            }
        }
    }
}

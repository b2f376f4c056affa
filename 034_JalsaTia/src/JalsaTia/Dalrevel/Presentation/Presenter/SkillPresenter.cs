/*
 * Runs the skill screen. On creation it loads the stored running total and logs two analytics
 * events under the name skill: the total, and the rank number it maps to. StartScene compares the
 * total with the maximum and plays the Show1111 timeline or the normal Show timeline. The back
 * button goes to the Title or Menu scene depending on a flag held by BackSceneUseCase, and another
 * button opens the skill list. The gauge is exposed for writes and change notifications.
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
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using Domain.UseCase;
using Domain.Model;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class SkillPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Skill, TimelineEntity.Skill>, ISkillRankPresenter, IButtonTransitionPresenter
    {
        public IPointUseCase TotalPointUseCase { get; set; }

        public DigitUseCase DigitUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Skill, TimelineEntity.Skill> TimelineUseCase { get; private set; }
        public TransitionUseCase TransitionUseCase { get; set; }
        public RankUseCase RankUseCase { get; set; }
        
        GaugeUseCase GaugeUseCase { get; set; }
        BackSceneUseCase BackSceneUseCase { get; set; }
        public string AnalyticsSceneName { get { return "skill"; } }
        
        void Initialize()
        {
            // Must load first, because both analytics events below read the loaded total and the
            // rank is looked up from it.
            TotalPointUseCase.Load();

            //ログ
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance
                .LogEventScore(AnalyticsSceneName, TotalPointUseCase.Point);

            // The rank comes from the total alone, through the same current-rank lookup the result
            // screen uses.
            IRankModel rankModel = RankUseCase.GetCurrentRankModel(TotalPointUseCase.Point);
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance
                .LogEventEvaluation(AnalyticsSceneName, rankModel.RankNumber);
        }

        public void StartScene()
        {
            var point = TotalPointUseCase.Point;
            // Totals at or above the maximum get the Show1111 timeline; anything lower gets Show.
            if(point >= Constants.MaxPoint)
            {
                var playableDirector = this.GetPlayableDirector(TimelineName.Skill.Show1111);
                playableDirector.Play();
            }
            else
            {
                var playableDirector = this.GetPlayableDirector(TimelineName.Skill.Show);
                playableDirector.Play();
            }
        }

        /// <summary>
        /// Gauge writes go through GaugeUseCase, whose change stream is passed on by
        /// OnChangeBarAsObservable below.
        /// </summary>
        public void SetBar(float n)
        {
            GaugeUseCase.Set(n);
        }

        public IObservable<float> OnChangeBarAsObservable()
        {
            return GaugeUseCase.OnChangeBarAsObservable();
        }

        // ButtonBack
        public void OnTapButtonBack()
        {
            // The flag is read at tap time, so whatever BackSceneUseCase holds at that moment
            // decides between Title and Menu.
            TransitionUseCase.Transition(BackSceneUseCase.BackTitleScene ? SceneName.Title.GetFullQualifiedSceneName() : SceneName.Menu.GetFullQualifiedSceneName());
        }

        // ButtonSkillList
        public void OnTapButtonSkillList()
        {
            TransitionUseCase.Transition(SceneName.SkillList.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<SkillPresenter>
        {
            protected override void Initialize(SkillPresenter instance)
            {
                base.Initialize(instance);
                
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Skill, TimelineEntity.Skill>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.TotalPointUseCase = new PointUseCase.Factory().Create(Constants.KVSPath, "TotalPoint"); 

                instance.RankUseCase = new RankUseCase.Factory().Create();
                instance.GaugeUseCase = new GaugeUseCase.Factory().Create();
                instance.BackSceneUseCase = new BackSceneUseCase.Factory().Create();
                instance.DigitUseCase = new DigitUseCase.Factory().Create();

                // Called after every use case is set, because logging the rank needs RankUseCase
                // as well as the loaded total.
                instance.Initialize();
            }
        }
    }
}

/*
 * Drives the result screen after a play. It loads the score of the play just finished and the
 * stored running total, then plays a one-, two- or three-star timeline chosen by that score. When
 * the star timeline stops, it checks whether the total plus the score crosses into a new rank. A
 * rank-up refills the gauge and plays the Advance and Popup timelines; reaching the maximum plays
 * Advance1111 and then the popup. Every path ends in SceneEnd, which adds the score to the total,
 * saves it and moves to the Finish scene. All rank and gauge figures come from the stored total,
 * which changes only in SceneEnd.
 */
using System;
using System.Linq;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;

using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using Domain.Model;
using Domain.UseCase;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class ResultPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Result, TimelineEntity.Result>, IPointPresenter
    {
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Result, TimelineEntity.Result> TimelineUseCase { get; private set; }
        TransitionUseCase TransitionUseCase { get; set;  }

        /// <summary>
        /// Running total across plays, stored under the TotalPoint key; SceneEnd is the only place
        /// that raises it.
        /// </summary>
        IPointUseCase TotalPointUseCase { get; set; }
        /// <summary>
        /// Score of the play just finished, stored under the Point key; this presenter reads it but
        /// never changes it.
        /// </summary>
        public IPointUseCase PointUseCase { get; private set; }

        DigitUseCase DigitUseCase { get; set; }
        RankUseCase RankUseCase { get; set; }
        MasterCommentUseCase MasterCommentUseCase { get; set; }
        
        /// <summary>
        /// Chosen once in Initialize, so the same comment stays up for the whole scene.
        /// </summary>
        public IMasterCommentModel MasterCommentModel { get; set; }

        GaugeUseCase GaugeUseCase { get; set; }

        NextPlateUseCase NextPlateUseCase { get; set; }
        
        public string AnalyticsSceneName { get { return "result"; } }

        /// <summary>
        /// Both point stores must be loaded before any rank or gauge method runs, since those
        /// methods all read Point. The factory calls this only after every use case is assigned.
        /// </summary>
        void Initialize()
        {
            TotalPointUseCase.Load();
            PointUseCase.Load();

            MasterCommentModel = MasterCommentUseCase.GetMasterCommentModelRandomly();
        }

        public void StartScene()
        {
            PlayStar();
        }

        /// <summary>
        /// A point of 0 or below matches no branch and keeps Star1. For example, 3 gives Star1, 4
        /// to 8 give Star2, and 9 or more give Star3.
        /// </summary>
        void PlayStar()
        {
            var point = PointUseCase.Point;
            var tlName = TimelineName.Result.Star1;
            if (point > 0 && point <= 3)
            {
                tlName = TimelineName.Result.Star1;
            }
            else if (point > 3 && point <= 8)
            {
                tlName = TimelineName.Result.Star2;
            }
            else if (point > 8)
            {
                tlName = TimelineName.Result.Star3;
            }

            var playableDirector = this.GetPlayableDirector(tlName);
            playableDirector.Play();

            // The rest of the sequence starts only when the star timeline stops.
            playableDirector
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    EndOfStar();
                });
        }

        /// <summary>
        /// A total already at the maximum skips all rank animation. Otherwise, take a total of 7, a
        /// score of 5 and the next rank at 10: the sum 12 reaches the next rank, so the gauge is
        /// reset and RankUp runs, unless 12 also reaches the maximum, in which case RankMax plays
        /// instead. A sum short of the next rank ends the scene directly.
        /// </summary>
        void EndOfStar()
        {
            if(GetCurrentPoint() >= Constants.MaxPoint)
            {
                SceneEnd();
            }
            else if(GetSumPoint() >= GetNextRankModel().RequiredPoint)
            {
                if(GetSumPoint() >= Constants.MaxPoint)
                {
                    RankMax();
                }
                else
                {
                    ResetBar();
                    RankUp();
                }
            }
            else
            {
                SceneEnd();
            }
        }

        void RankUp()
        {
            // Grows the gauge by 0.005 every 0.05 seconds, which is 0.1 per second, until it is
            // disposed below.
            var wideBar = Observable
                .Interval(TimeSpan.FromSeconds(0.05))
                .Subscribe(_ =>
                {
                    AddBar(0.005F);
                });

            // Stops the growth once the gauge reaches the share of the following rank already
            // earned. With the next rank at 10, the one after at 20 and a sum of 13, that share is
            // 0.3, which takes about 60 ticks or three seconds.
            OnChangeBarAsObservable()
                .Where(x => x >= GetNextAmount())
                .Subscribe(_ =>
                {
                    wideBar.Dispose();
                });
        
            // Shows the points still needed for the rank after next; with 20 and a sum of 13 that
            // is 7.
            SetNextPlateCount(GetNextNextPoint());

            var playableDirector = this.GetPlayableDirector(TimelineName.Result.Advance);
            playableDirector.Play();

            playableDirector
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    PopUp();
                });            
        }
        
        void RankMax()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.Result.Advance1111);
            playableDirector.Play();

            playableDirector
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    PopUp();
                });
        }
    
        void PopUp()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.Result.Popup);
            playableDirector.Play();

            playableDirector
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    SceneEnd();
                });
        }

        void SceneEnd()
        {
            // The score is folded into the total and saved before leaving, so later scenes see the
            // new total.
            TotalPointUseCase.Point += PointUseCase.Point;
            TotalPointUseCase.Save();

            MoveNextScene();
        }
        
        void MoveNextScene()
        {
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }
        
        public IDigitModel GetDigitModel(int digit)
        {
            return DigitUseCase.GetDigitModel(digit);
        }

        public IRankModel GetCurrentRankModel()
        {
            return RankUseCase.GetCurrentRankModel(TotalPointUseCase.Point);
        }

        public IRankModel GetNextRankModel()
        {
            return RankUseCase.GetNextRankModel(TotalPointUseCase.Point);
        }

        public IRankModel GetNextNextRankModel()
        {
            return RankUseCase.GetNextNextRankModel(TotalPointUseCase.Point);
        }

        public bool HasNextNextRankMode()
        {
            return RankUseCase.HasNextNextRankModel(TotalPointUseCase.Point);
        }
        
        public float GetBar()
        {
            return GaugeUseCase.Get();
        }

        public void ResetBar()
        {
            GaugeUseCase.Reset();
        }

        public void SetBar(float n)
        {
            GaugeUseCase.Set(n);
        }

        public void AddBar(float n)
        {
            GaugeUseCase.Add(n);
        }

        public IObservable<float> OnChangeBarAsObservable()
        {
            return GaugeUseCase.OnChangeBarAsObservable();
        }

        int GetStartPoint()
        {
            return GetCurrentRankModel().RequiredPoint;
        }

        public int GetCurrentPoint()
        {
            return TotalPointUseCase.Point;
        }

        public int GetSumPoint()
        {
            return TotalPointUseCase.Point + PointUseCase.Point;
        }

        int GetEndPoint()
        {
            return GetNextRankModel().RequiredPoint;
        }

        int GetNextPoint()
        {
            return GetNextNextRankModel().RequiredPoint;
        }

        /// <summary>
        /// Goes negative when the sum already passes the rank after next.
        /// </summary>
        int GetNextNextPoint()
        {
            return GetNextNextRankModel().RequiredPoint - GetSumPoint();
        }

        float GetStartAmount()
        {
            return (float)0;
        }

        public float GetCurrentAmount()
        {
            // Share of the current rank's span covered by the stored total. For example, a current
            // rank at 5, a next rank at 10 and a total of 7 give 0.4.
            return ((float)GetCurrentPoint() - (float)GetStartPoint()) / ((float)GetEndPoint() - (float)GetStartPoint());
        }

        public float GetSumAmount()
        {
            // Same span, but measured with the score added: a sum of 9 there gives 0.8, and a sum
            // past the next rank gives more than 1.
            return ((float)GetSumPoint() - (float)GetStartPoint()) / ((float)GetEndPoint() - (float)GetStartPoint());
        }

        float GetNextAmount()
        {
            // Share of the next rank's span already covered by the sum; RankUp uses it as the
            // gauge target after the reset.
            return ((float)GetSumPoint() - (float)GetEndPoint()) / ((float)GetNextPoint() - (float)GetEndPoint());
        }

        float GetEndAmount()
        {
            return (float)1;
        }

        public IObservable<int> OnChangeNextPlateCountAsObservable()
        {
            return NextPlateUseCase.OnChangeCountAsObservable();
        }
        
        public void SetNextPlateCount(int n)
        {
            NextPlateUseCase.Set(n);
        }

        public int GetNextPlateCount()
        {
            return NextPlateUseCase.Get();
        }

        public class Factory : DefaultPresenterFactory<ResultPresenter>
        {
            /// <summary>
            /// Use cases are assigned before instance.Initialize runs, because that call loads
            /// points and picks a comment through them. Both point use cases share the same store
            /// path and differ only by key.
            /// </summary>
            protected override void Initialize(ResultPresenter instance)
            {
                base.Initialize(instance);
                
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Result, TimelineEntity.Result>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.TotalPointUseCase = new CAFU.Point.Domain.UseCase.PointUseCase.Factory().Create(Constants.KVSPath, "TotalPoint");
                instance.PointUseCase = new CAFU.Point.Domain.UseCase.PointUseCase.Factory().Create(Constants.KVSPath, "Point");

                instance.DigitUseCase = new DigitUseCase.Factory().Create();
                instance.RankUseCase = new RankUseCase.Factory().Create();
                instance.MasterCommentUseCase = new MasterCommentUseCase.Factory().Create();
                instance.GaugeUseCase = new GaugeUseCase.Factory().Create();
                instance.NextPlateUseCase = new NextPlateUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
}

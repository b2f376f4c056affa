/*
 * Drives the exam-complete scene. Load logs a show event and loads the avatar parts and avatar
 * store. Start plays two speech timelines back to back, and when the second one stops, FinishScene
 * picks the next scene from how many stamp avatars are saved. The first timeline's girl or boy
 * variant is chosen through NeedChangeToGirl, the second through the public ChildGenderType field,
 * which this class reads but never sets. The nested Factory assigns every use case, so Load and
 * Start depend on an instance built through it.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Utility;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Util;
using UniRx.Triggers;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// ExamCompletePresenter
    /// </summary>
    public class ExamCompletePresenter : IButtonTransitionPresenter, IPresenter, IAvatarPartsPresenter, IAvatarStorePresenter,
    ITimelinePresenter<TimelineName.ExamComplete, TimelineEntity.ExamComplete>, IMusicPresenter<MusicName>, IDoctorRenderablePresenter, IAnalyticsPresenter
    {
        /// <summary>
        /// TransitionUseCase
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// AvatarPartsUseCase
        /// </summary>
        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }

        /// <summary>
        /// AvatarStorePresenter
        /// </summary>
        public IAvatarStoreUseCase AvatarStoreUseCase { get; private set; }

        /// <summary>
        /// GenderType
        /// </summary>
        public GenderType ChildGenderType;

        /// <summary>
        /// MusicUseCase
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Timeline
        /// </summary>
        public ITimelineUseCase<TimelineName.ExamComplete, TimelineEntity.ExamComplete> TimelineUseCase { get; private set; }

        /// <summary>
        /// AnalyticsSceneName
        /// </summary>
        public string AnalyticsSceneName => "exam_complete";

        /// <summary>
        /// Load
        /// </summary>
        public void Load()
        {
            // The show event is logged first, under the fixed analytics scene name, before any
            // avatar data is loaded.
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
            this.LoadAvatarParts();
            // The store load is given the sprite map of AvatarPartsUseCase's parts pool, so this
            // call stays after LoadAvatarParts and needs AvatarPartsUseCase to have been set by
            // the Factory.
            this.LoadAvatarStore(AvatarPartsUseCase.PartsPool.SpriteMap);
        }

        /// <summary>
        /// Start
        /// </summary>
        public void Start()
        {
            var firstDirector = GetFirstTimeline();
            // Take(1) keeps only the first stop of this director, so the second timeline is
            // started once even if the first is played again later.
            var firstObserveable = firstDirector.OnBehaviourStopAsObservable().Take(1);
            var secondDirector = GetSecondTimeline();

            // Both stop handlers are wired before any playback begins, so neither stop can be
            // missed.
            firstObserveable.Subscribe(_ =>
            {
                secondDirector.Play();
            });

            var secondObservable = secondDirector.OnBehaviourStopAsObservable().Take(1);
            secondObservable.Subscribe(_ =>
            {
                // The stop of the second timeline is the only path here that leaves the scene.
                FinishScene();
            });

            // Playback starts last, once the chain first timeline → second timeline → FinishScene
            // is in place.
            firstDirector.Play();
        }
        public void FinishScene()
        {
            //完了シーンに来るとき、すでにスタンプは30保存されている。30以上はシナリオ沿わないため30で判定する。
            var notice = this.GetAvatarModelList("StampAvatarList");
            // Example: a saved list of 29 stamp avatars leads to the Stamp scene, and a list of 30
            // leads to the Message scene.
            if (notice.Count >= 30)
            {
                TransitionUseCase.Transition(SceneName.Message.GetFullQualifiedSceneName());
            }
            else
            {
                TransitionUseCase.Transition(SceneName.Stamp.GetFullQualifiedSceneName());
            }
        }

        public AvatarModel GetChildAvatarModel()
        {
            string tempSaveKey = "TempStampAvatarList";
            // LastOrDefault returns the most recently stored entry of the temporary list, or the
            // default value when that list is empty, so callers must handle the empty case.
            return this.GetAvatarModelList(tempSaveKey).LastOrDefault();
        }
        public AvatarModel GetParentAvatarModel()
        {
            string tempSaveKey = "TempParentAvatarList";
            // Same lookup as GetChildAvatarModel but over the temporary parent list; an empty list
            // again yields the default value.
            return this.GetAvatarModelList(tempSaveKey).LastOrDefault();
        }

        private PlayableDirector GetFirstTimeline()
        {
            // Unlike GetSecondTimeline, this choice goes through NeedChangeToGirl rather than
            // reading ChildGenderType.
            if (this.NeedChangeToGirl())
            {
                return this.GetPlayableDirector(TimelineName.ExamComplete.SpeakGirl1);
            }
            else
            {
                return this.GetPlayableDirector(TimelineName.ExamComplete.SpeakBoy1);
            }
        }

        private PlayableDirector GetSecondTimeline()
        {
            // Every gender value other than Girl falls through to the boy variant.
            if (this.ChildGenderType == GenderType.Girl)
            {
                return this.GetPlayableDirector(TimelineName.ExamComplete.SpeakGirl2);
            }
            else
            {
                return this.GetPlayableDirector(TimelineName.ExamComplete.SpeakBoy2);
            }
        }
        /// <summary>
        /// Factory
        /// </summary>
        public class Factory : DefaultPresenterFactory<ExamCompletePresenter>
        {
            /// <summary>
            /// Factory
            /// </summary>
            public Factory() {}

            protected override void Initialize(ExamCompletePresenter instance)
            {
                // Base setup runs before the use cases are created; the avatar store use case is
                // bound to Constants.KeyValueSavePath.
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
                instance.AvatarStoreUseCase = new AvatarStoreUseCase.Factory().Create(Constants.KeyValueSavePath);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ExamComplete, TimelineEntity.ExamComplete>.Factory().Create();
            }
        }
    }
}

/*
 * Runs the magazine result screen. It starts the Make music, gives the view the avatar render
 * texture and the current magazine entity, and waits for the ShowMagazine timeline to stop. When
 * the timeline stops, the friend use case decides which scene comes next. The nested factory
 * supplies every use case the presenter reads.
 */
using System;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Domain.UseCase;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.Presenter
{
	public class ResultMagazinePresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.ResultMagazine, TimelineEntity.ResultMagazine>
	{
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.ResultMagazine, TimelineEntity.ResultMagazine> TimelineUseCase { get; private set; }
        /// <summary>
        /// Fixed scene label; no analytics event is logged in this class itself.
        /// </summary>
        public string AnalyticsSceneName { get { return "result_magazine"; } }

        TransitionUseCase TransitionUseCase { get; set; }
        IAvatarRenderTextureUseCase AvatarRenderTextureUseCase { get; set; }
        IBackgroundUseCase BackgroundUseCase { get; set; }
        IFriendUseCase FriendUseCase { get; set; }

        public void StartScene()
        {
            // Reuses the Make music track. StartScene only subscribes to the ShowMagazine stop and
            // does not play that timeline itself.
            this.PlayMusic(MusicName.Make, true, true);

            this.StartObservingFinishedShowMagazineTimeline();
        }

        public Texture GetAvatarRenderTexture()
        {
            return this.AvatarRenderTextureUseCase.GetAvatarRenderTexture();
        }

        public IMagazineEntity GetMagazineEntity()
        {
            // Returns whatever magazine entity the background use case holds as current when
            // called.
            return this.BackgroundUseCase.GetCurrentMagazineEntity();
        }

        #region Methods
        /// <summary>
        /// Each stop notification from the ShowMagazine director triggers TransitionToNextScene.
        /// </summary>
        void StartObservingFinishedShowMagazineTimeline()
        {
            (this as ITimelinePresenter<TimelineName.ResultMagazine, TimelineEntity.ResultMagazine>).GetPlayableDirector(TimelineName.ResultMagazine.ShowMagazine)
                                                                                                   .OnBehaviourStopAsObservable()
                                                                                                   .Subscribe((_) => TransitionToNextScene());
        }

        void TransitionToNextScene()
        {
            // The friend check runs when the timeline stops, not at scene start. When all friends
            // are unlocked the next scene is finish, otherwise it is unlock.
            if (this.FriendUseCase.UnlockedAllFriends())
            {
                this.TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
            }
            else
            {
                this.TransitionUseCase.Transition(SceneName.Unlock.GetFullQualifiedSceneName());
            }
        }
        #endregion

        /// <summary>
        /// Creates each use case through its own factory after base setup. No member here reads
        /// another during setup, so the assignment order does not matter.
        /// </summary>
        public class Factory : CAFU.Core.Presentation.Presenter.DefaultPresenterFactory<ResultMagazinePresenter>
        {
            protected override void Initialize(ResultMagazinePresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ResultMagazine, TimelineEntity.ResultMagazine>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.AvatarRenderTextureUseCase = new AvatarRenderTextureUseCase.Factory().Create();
                instance.BackgroundUseCase = new BackgroundUseCase.Factory().Create();
                instance.FriendUseCase = new FriendUseCase.Factory().Create();
            }
        }
    }
}

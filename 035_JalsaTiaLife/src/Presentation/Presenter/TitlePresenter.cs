/*
 * Drives the title screen. StartScene queues looping main music and turns off event buttons, and
 * they are turned back on whenever the Show timeline stops. The tap handlers lead to the Character
 * scene, the Stamp scene, or, after stopping music, to loading the Pavilion project through the
 * pavilion loader instead of a scene transition. The Factory builds the music, routing, timeline,
 * transition and pavilion loader use cases. RoutingUseCase is exposed publicly but is not called
 * by this class's own methods.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;

namespace JalsaTia.Life.Presentation.Presenter
{
	/// <summary>
	/// タイトルPresenter
	/// </summary>
	public class TitlePresenter : 
        IFirebaseAnalyticsPresenter,
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Title, TimelineEntity.Title>
	{
        /// アナリティクスのシーン名
        public string AnalyticsSceneName => "title";

        /// 音楽UseCase
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        /// ルーティングUseCase
		public IRoutingUseCase RoutingUseCase { get; private set; }
        /// タイムラインUseCase
        public ITimelineUseCase<TimelineName.Title, TimelineEntity.Title> TimelineUseCase { get; private set; }
        /// 遷移UseCase
        private TransitionUseCase TransitionUseCase { get; set; }
        /// パビリオンローダーUseCase
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        /// 画面制御
        public void StartScene()
		{
			this.PlayMusic(MusicName.BgmMain, isLoop: true, queue: true);

			// イベントボタンを無効化
			Singleton<EventActivator>.Instance.Deactivate();

			// Buttons are turned off before this watcher starts, so they stay unusable until the
			// show timeline stops.
			StartObservingShowTimelineStopped();
        }
        /// 「show」タイムラインの終了を監視
		private void StartObservingShowTimelineStopped()
		{
			// Unlike the store and subject presenters, there is no Take(1) here, so every stop of
			// the Show timeline turns the event buttons on again.
			this.GetPlayableDirector(TimelineName.Title.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					// イベントボタンを有効化
					Singleton<EventActivator>.Instance.Activate();
				});
		}

		/// 再生ボタンが押された時の処理
		public void OnTapButtonPlay()
        {
            // 遷移
            TransitionUseCase.Transition(SceneName.Character.GetFullQualifiedSceneName());
        }

        /// パビリオンボタンが押された時の処理
        public void OnTapButtonPavilion()
        {
			// パビリオンに遷移する前に音楽を停止しておく
			this.StopMusic();

			// Hands off to another project rather than a scene in this one, which is why music is
			// stopped first instead of relying on a transition.
			PavilionLoaderUseCase.Load(Common.Projects.Application.Enumerates.ProjectName.Pavilion);
        }

        /// スタンプボタンがタップされた際の処理
        public void OnTapButtonStamp()
		{
            // Goes to the Stamp scene through the same transition use case as the play button.
            TransitionUseCase.Transition(SceneName.Stamp.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Assigns the use cases after the base factory setup; the presenter needs no further
        /// initialization.
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            protected override void Initialize(TitlePresenter instance)
			{
				base.Initialize(instance);

                // MusicUseCaseを生成
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                // RoutingUseCaseを生成
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // タイムラインUseCase生成
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TimelineEntity.Title>.Factory().Create();
                // 遷移UseCase生成
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // パビリオンローダーUseCase生成
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
            }
		}
	}
}

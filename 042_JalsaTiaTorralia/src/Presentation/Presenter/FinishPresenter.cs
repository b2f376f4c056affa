/*
 * Drives the finish scene: the nested factory assigns the use cases and then creates the subject,
 * StartScene starts the background music and signals the advertisement, and the two button
 * handlers move to the stage selection or title scene. PlayMusic and LoadFinishAdvertiseScene are
 * reached through the implemented presenter interfaces rather than defined here.
 */
using System;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;

namespace JalsaTia.Torralia.Presentation.Presenter
{
	public class FinishPresenter :
		IPresenter,
		IFinishAdvertiseLoadablePresenter,
		IFirebaseAnalyticsPresenter,
		IMusicPresenter<MusicName>,
		IParentalGateControllablePresenter,
		ITimelinePresenter<TimelineName.Finish, TimelineEntity.Finish>
	{
		public string AnalyticsSceneName { get { return "finish"; } }
		
		public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }
		public ITimelineUseCase<TimelineName.Finish, TimelineEntity.Finish> TimelineUseCase { get; private set; }

		/// <summary>
		/// Fires at most once, because StartScene emits a single value and then completes it. A
		/// plain Subject keeps no value, so observers must subscribe before StartScene to see the
		/// signal; later ones get only completion.
		/// </summary>
		private ISubject<Unit> ShowFinishAdvertise { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }

		/// <summary>
		/// Must run before StartScene or OnShowFinishAdvertiseObservable, which would otherwise
		/// meet a null subject.
		/// </summary>
		private void Initialize()
		{
			ShowFinishAdvertise = new Subject<Unit>();
		}

		public void StartScene()
		{
			this.PlayMusic(MusicName.bgm_1, true, true);

			ShowFinishAdvertiseScene();
		}

		private void ShowFinishAdvertiseScene()
		{
			// Subscribers run synchronously on this call, before the advertisement scene is
			// loaded.
			ShowFinishAdvertise.OnNext(Unit.Default);
			// Once completed, the subject ignores further values, so a repeated StartScene emits
			// nothing new.
			ShowFinishAdvertise.OnCompleted();
			this.LoadFinishAdvertiseScene();
		}

		public IObservable<Unit> OnShowFinishAdvertiseObservable()
		{
			return ShowFinishAdvertise
				.AsObservable();
		}

		public void OnTapButtonReply()
		{
			TransitionUseCase.Transition(SceneName.SelectStage.GetFullQualifiedSceneName());
		}

		public void OnTapButtonFinish()
		{
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		public class Factory : DefaultPresenterFactory<FinishPresenter>
		{
			protected override void Initialize(FinishPresenter instance)
			{
				base.Initialize(instance);
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Finish, TimelineEntity.Finish>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				// Runs after every use case is assigned, so the instance is fully wired before any
				// scene call.
				instance.Initialize();
			}
		}
	}
}

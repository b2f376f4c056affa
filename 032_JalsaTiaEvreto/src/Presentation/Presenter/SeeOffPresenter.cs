/*
 * Runs the see-off scene. StartScene starts the Main music, subscribes to the stop event of the
 * Show timeline, and then plays Show. When Show stops, the scene moves to Pilot. OnTapButtonBack
 * leaves for Title instead. The nested Factory assigns the music, timeline and transition use
 * cases that these steps need.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Evreto.Presentation.Presenter
{
	using ITimelinePresenter = ITimelinePresenter<TimelineName.SeeOff, TimelineEntity.SeeOff>;

	public class SeeOffPresenter : IMusicPresenter<MusicName>
		, ITimelinePresenter
	{
		public class Factory : DefaultPresenterFactory<SeeOffPresenter>
		{
			/// <summary>
			/// TransitionUseCase is private and set only here, so both transitions need an instance
			/// built by this factory.
			/// </summary>
			protected override void Initialize(SeeOffPresenter instance)
			{
				base.Initialize(instance);

				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.SeeOff, TimelineEntity.SeeOff>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
			}
		}

		public ITimelineUseCase<TimelineName.SeeOff, TimelineEntity.SeeOff> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		public string AnalyticsSceneName => "see_off";

		private TransitionUseCase TransitionUseCase { get; set; }

		public void StartScene()
		{
			this.PlayMusic(MusicName.Main, true, true);

			// The stop handler is subscribed before Show starts playing, so the stop event cannot
			// fire before anything is listening.
			StartObservingShowTimelineFinished();
			PlayShowTimeline();
		}

		public void OnTapButtonBack()
		{
			// Back may be tapped while Show is still playing; the stop subscription stays in place
			// after this call.
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		// 飛行機を見送るアニメーションを再生するメソッド
		void PlayShowTimeline()
		{
			this.GetPlayableDirector(TimelineName.SeeOff.Show).Play();
		}

		void StartObservingShowTimelineFinished()
		{
			this.GetPlayableDirector(TimelineName.SeeOff.Show).OnBehaviourStopAsObservable().Subscribe(_ =>
				{
					// Pilot is the fixed next scene once the see-off animation ends.
					TransitionUseCase.Transition(SceneName.Pilot.GetFullQualifiedSceneName());
				}
			);
		}

	}
}

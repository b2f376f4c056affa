/*
 * Runs the start scene. StartScene starts the Main music, resets the score, subscribes to the stop
 * event of the Show timeline, and then plays Show. When Show stops, the scene moves to whatever
 * scene name SampleGameUseCase.GetSceneName returns. OnTapButtonBack leaves for Title instead. The
 * nested Factory creates every use case these steps need.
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
using JalsaTia.Evreto.Domain.UseCase;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Evreto.Presentation.Presenter
{
	using ITimelinePresenter = ITimelinePresenter<TimelineName.Start, TimelineEntity.Start>;

	public class StartPresenter : IMusicPresenter<MusicName>
		, ITimelinePresenter
	{
		public class Factory : DefaultPresenterFactory<StartPresenter>
		{
			/// <summary>
			/// SampleGameUseCase and ScoreUseCase are needed here, unlike in the see-off presenter,
			/// because this scene resets the score and gets its next scene from SampleGameUseCase.
			/// </summary>
			protected override void Initialize(StartPresenter instance)
			{
				base.Initialize(instance);

				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Start, TimelineEntity.Start>.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.SampleGameUseCase = new SampleGameUseCase.Factory().Create();
				instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
			}
		}

		public ITimelineUseCase<TimelineName.Start, TimelineEntity.Start> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		public string AnalyticsSceneName => "start";

		private TransitionUseCase TransitionUseCase { get; set; }

		private ISampleGameUseCase SampleGameUseCase { get; set; }

		private ScoreUseCase ScoreUseCase { get; set; }

		public void StartScene()
		{
			this.PlayMusic(MusicName.Main, true, true);
			// The score is reset each time this scene starts, before Show plays and before any
			// transition away from it.
			ScoreUseCase.ResetScore();

			// The stop subscription comes before Play, so it is in place when Show ends.
			StartObservingShowTimelineFinished();
			PlayShowTimeline();
		}

		public void OnTapButtonBack()
		{
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		void PlayShowTimeline()
		{
			this.GetPlayableDirector(TimelineName.Start.Show).Play();
		}

		void StartObservingShowTimelineFinished()
		{
			this.GetPlayableDirector(TimelineName.Start.Show).OnBehaviourStopAsObservable().Subscribe(_ =>
				{
					// The target scene is looked up when Show stops, not when the scene starts.
					TransitionUseCase.Transition(SampleGameUseCase.GetSceneName());
				}
			);
		}
	}
}

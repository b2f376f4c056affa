/*
 * Presents the udon tutorial scene, which UdonPresenter.Tutorial loads additively. Closing marks
 * the tutorial as watched and plays the Hide timeline. UnloadScene removes the tutorial scene, and
 * that unload is what the game scene's OnUnloadTutorialAsObservable listens for.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;
using JalsaTia.PribeTia.Domain.UseCase;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
	public class UdonTutorialPresenter : ITimelinePresenter<TimelineName.UdonTutorial, TimelineEntity.UdonTutorial>
	{
		public class Factory : DefaultPresenterFactory<UdonTutorialPresenter>
		{
			protected override void Initialize(UdonTutorialPresenter instance)
			{
				base.Initialize(instance);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.UdonTutorial, TimelineEntity.UdonTutorial>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.TutorialUseCase = new TutorialUseCase.Factory().Create();
			}
		}

		public ITimelineUseCase<TimelineName.UdonTutorial, TimelineEntity.UdonTutorial> TimelineUseCase { get; private set; }
		private RoutingUseCase RoutingUseCase { get; set; }
		private TutorialUseCase TutorialUseCase { get; set; }
		public string AnalyticsSceneName => "udon_tutorial";

		public void UnloadScene()
		{
			RoutingUseCase.UnloadScene(SceneName.Udon_Tutorial.GetFullQualifiedSceneName());
		}

		public void OnClickButtonClose()
		{
			// The watched flag is written before Hide plays; the scene stays loaded until
			// UnloadScene is called separately.
			TutorialUseCase.SetWatchedUdonTutorial();
			this.GetPlayableDirector(TimelineName.UdonTutorial.Hide)
				.Play();
		}

		public bool GetWatchedTutorial()
		{
			// Reads back the flag that OnClickButtonClose sets.
			return TutorialUseCase.GetWatchedUdonTutorial();
		}

	}
}

/*
 * Shows the fruit-game result and decides where to go next. The star comes from EvaluationUseCase
 * under SceneName.DropFruit, where the game presenter saved it. After the star animation, practice
 * mode registers replay and finish callbacks and opens the finish-advertise scene. Other modes go
 * straight to the Finish scene. The Factory only assigns use cases and sets up no subscriptions.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.UseCase;
using JalsaTia.SolnoNex.Utility;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public class DropFruitResultPresenter : ITimelinePresenter<TimelineName.DropFruitResult, TimelineEntity.DropFruitResult>,
		IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter
	{
		private EvaluationUseCase EvaluationUseCase { get; set; }
		private IPlayModeUseCase PlayModeUseCase { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }

		public ITimelineUseCase<TimelineName.DropFruitResult, TimelineEntity.DropFruitResult> TimelineUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }
		public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

		public StarType GetStarType()
		{
			// This is the last star DropFruitPresenter stored while its timer ran.
			return EvaluationUseCase.GetStar(SceneName.DropFruit);
		}

		public void OnFinishStarAnimation()
		{
			// Only practice mode goes through the advertise scene. In that path the scene's
			// buttons, through the callbacks below, decide between Menu and Title.
			if (PlayModeUseCase.IsPracticeMode())
			{
				// The first callback does nothing. Replay sends the player to Menu and finish
				// sends them to Title. The pavilion name and the scene label are passed along with
				// the action.
				this.RegisterAdvertiseAction("solnonex_finish", () => { }, OnButtonReplayClick, OnButtonFinishClick, 
					FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(), "drop_fruit_result");
				// The finish-advertise scene is loaded only after the action has been registered,
				// so its buttons already have their callbacks.
				this.LoadFinishAdvertiseScene();
			}
			else
			{
				TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
			}
		}

		private void OnButtonReplayClick()
		{
			TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		private void OnButtonFinishClick()
		{
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		public class Factory : DefaultPresenterFactory<DropFruitResultPresenter>
		{
			protected override void Initialize(DropFruitResultPresenter instance)
			{
				base.Initialize(instance);
				instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.DropFruitResult, TimelineEntity.DropFruitResult>.
					Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.PlayModeUseCase = new PlayModeUseCase.Factory().Create();
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
			}
		}
	}
}

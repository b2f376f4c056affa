/*
 * Presenter for the gas pump scene: it exposes the pump timeline use case and, when done, moves on
 * to the gas mining scene through the transition use case.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.UseCase;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.Presenter {
	public class MiningGasPumpPresenter : IAnalyticsPresenter,
	ITimelinePresenter<TimelineName.MiningGasPump, MiningGasPump> {
		public MiningGasPumpPresenter() { }

		public ITimelineUseCase<TimelineName.MiningGasPump, MiningGasPump> TimelineUseCase { get; private set; }
		ITransitionUseCase TransitionUseCase { get; set; }

		public string AnalyticsSceneName {
			get  { return "mining_gas_pump"; }
		}

		public void TransitionToNextScene() {
			// The pump comes before mining, so the next scene is the gas mining scene, whose
			// presenter in turn leads to the mining result.
			TransitionUseCase.Transition(SceneName.MiningGas.GetFullQualifiedSceneName());
		}

		public class Factory : DefaultPresenterFactory<MiningGasPumpPresenter> {
			/// <summary>
			/// Both use cases are assigned after the base setup; TransitionToNextScene needs
			/// TransitionUseCase to have been set here.
			/// </summary>
			protected override void Initialize(MiningGasPumpPresenter instance) {
				base.Initialize(instance);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.MiningGasPump, MiningGasPump>.Factory().Create();
				instance.TransitionUseCase    = new TransitionUseCase.Factory().Create();
			}
		}
	}
}

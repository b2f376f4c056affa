/*
 * Presenter for the gas mining result scene: it supplies the result timeline use case and an
 * analytics scene name, and on leaving it transitions to the wipe scene.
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
	public class MiningGasResultPresenter : IAnalyticsPresenter,
	ITimelinePresenter<TimelineName.MiningGasResult, MiningGasResult> {
		public MiningGasResultPresenter() { }

		public ITimelineUseCase<TimelineName.MiningGasResult, MiningGasResult> TimelineUseCase { get; private set; }
		ITransitionUseCase TransitionUseCase { get; set; }

		public string AnalyticsSceneName {
			get  { return "mining_gas_result"; }
		}

		public void TransitionToNextScene() {
			// The result scene ends the mining sequence of pump, mining and result, and hands off
			// to the wipe scene rather than to another mining step.
			TransitionUseCase.Transition(SceneName.Wipe.GetFullQualifiedSceneName());
		}

		public class Factory : DefaultPresenterFactory<MiningGasResultPresenter> {
			/// <summary>
			/// Without this setup both use case properties stay null, so instances must come from
			/// the Factory.
			/// </summary>
			protected override void Initialize(MiningGasResultPresenter instance) {
				base.Initialize(instance);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.MiningGasResult, MiningGasResult>.Factory().Create();
				instance.TransitionUseCase    = new TransitionUseCase.Factory().Create();
			}
		}
	}
}

/*
 * Presenter for the gas transmission minigame, combining a mash button, a stopwatch, a punctual
 * band, gas clouds, a timeline, music and star evaluation. The Factory assigns every use case and
 * then calls Intitalize, which loads the scene's evaluation regulation and updates the star rating
 * as the rounded stopwatch time changes. Start runs the stopwatch and auto mode. Finish stops
 * both, stores the time as the scene's result and logs it as a score. A tutorial scene can be
 * loaded additively and its unloading observed; the scene then moves on to the tanker loading
 * scene.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.UseCase;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.Presenter {
	public class TransmissionGasPresenter : IMashButtonPresenter,
	IMashButtonStopWatchPresenter,
	IPunctualBandPresenter,
	IGasCloudPresenter,
	ITimelinePresenter<TimelineName.TransmissionGas, TransmissionGas>,
	IMusicPresenter<MusicName>,
	IAnalyticsPresenter,
	IEvaluationPresenter {

		public TransmissionGasPresenter() { }

		ITransitionUseCase TransitionUseCase { get; set; }
		public IMashButtonUseCase MashButtonUseCase { get; private set; }
		public IMashButtonStopWacthUseCase MashButtonStopWacthUseCase { get; private set; }
		public IPunctualBandUseCase PunctualBandUseCase { get; private set; }
		public IGasCloudUseCase GasCloudUseCase { get; private set; }
		public ITimelineUseCase<TimelineName.TransmissionGas, TransmissionGas> TimelineUseCase { get; private set;}
		public IRoutingUseCase RoutingUseCase { get; set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; set; }
		public IEvaluationUseCase EvaluationUseCase { get; private set; }

		public string AnalyticsSceneName {
			get { return "transmission_gas"; }
		}

		/// <summary>
		/// The Where guard skips ticks while no regulation map is loaded, and skips times that have
		/// no entry, so only listed times change the stars. For example, if the map holds key 30,
		/// the star value stored under it is set when the rounded time reaches 30.
		/// </summary>
		void Intitalize() {
			this.LoadEvaluationRegulation(SceneName.TransmissionGas);

			this.OnRoundedTimeChangedAsObservable()
				.Where(x => this.GetRegulationMap() != null && this.GetRegulationMap().ContainsKey((int)x))
				.Subscribe(x => {
					this.SetStar(SceneName.TransmissionGas, this.GetRegulationMap()[(int)x]);
			});
		}

		public void Start() {
			this.StartStopWatch();
			this.StartAuto();
		}

		public void Finish() {
			this.StopStopWatch();
			this.StopAuto();

			// Read after stopping the watch, so the stored time and the logged score are the same
			// value.
			var result = this.GetTime();
			EvaluationUseCase.SetTimeResult(SceneName.TransmissionGas, result);
			// If the time is fractional, the int cast drops the fraction, so 12.7 is logged as 12.
			Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventScore(AnalyticsSceneName, (long)(int)result);
		}

		public void Tutorial() {
			RoutingUseCase.LoadScene(SceneName.TransmissionGas_Tutorial.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
		}

		public void TransitionToResultScene() {
			TransitionUseCase.Transition(SceneName.LoadedOnTanker.GetFullQualifiedSceneName());
		}

		public IObservable<Unit> OnUnLoadTutorialAsObsevable() {
			return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.TransmissionGas_Tutorial.GetFullQualifiedSceneName()).AsUnitObservable();
		}

		public class Factory : DefaultPresenterFactory<TransmissionGasPresenter> {
			protected override void Initialize(TransmissionGasPresenter instance) {
				base.Initialize(instance);
				instance.MashButtonUseCase = new MashButtonUseCase.Factory().Create();
				instance.MashButtonStopWacthUseCase = new MashButtonStopWacthUseCase.Factory().Create();
				instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.GasCloudUseCase = new GasCloudUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransmissionGas, TransmissionGas>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
				// Called last, once every use case property above has been assigned.
				instance.Intitalize();
			}
		}
	}
}

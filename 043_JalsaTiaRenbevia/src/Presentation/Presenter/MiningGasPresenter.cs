/*
 * Connects the gas-mining scene to its use cases. Random cloud lookup, picks and the pick count
 * pass straight through to the mining use case. Tap events from the view go through a private
 * subject, so the view can react to the first pick. When mining ends, the scene hands over to the
 * mining result scene. Every use case is set by the nested Factory, so an instance built with the
 * public constructor alone has null use cases.
 */
using System;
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
	public class MiningGasPresenter : IAnalyticsPresenter,
	ITimelinePresenter<TimelineName.MiningGas, MiningGas> {
		/// <summary>
		/// Fed by OnPickGas and never completed here, so OnFirstPickGas waits until a pick arrives.
		/// </summary>
		Subject<Unit> PickGasSubject { get; set; } = new Subject<Unit>();

		public MiningGasPresenter() { }

		public ITimelineUseCase<TimelineName.MiningGas, MiningGas> TimelineUseCase { get; private set; }

		IMiningGasUseCase MiningGasUseCase { get; set; }
		ITransitionUseCase TransitionUseCase { get; set; }

		public string AnalyticsSceneName {
			get  { return "mining_gas"; }
		}

		public IGasCloudModel GetRandomGasCloud() {
			return MiningGasUseCase.GetRandomGasCloud();
		}

		public IObservable<Unit> OnAllGasCloudPickedAsObservable() {
			return MiningGasUseCase.OnAllGasCloudPickedAsObservable();
		}

		public void PickedGas() {
			MiningGasUseCase.PickedGas();
		}

		public IObservable<int> CountGasCloudPickedAsObservable() {
			return MiningGasUseCase.CountGasCloudPickedAsObservable();
		}

		public void TransitionToNextScene() {
			TransitionUseCase.Transition(SceneName.MiningGas_Result.GetFullQualifiedSceneName());
		}

		public void OnPickGas() {
			PickGasSubject.OnNext(Unit.Default);
		}

		/// <summary>
		/// Each subscriber gets the first tap made after it subscribes, and then completion. A
		/// plain Subject keeps no history, so earlier taps are not replayed.
		/// </summary>
		public IObservable<Unit> OnFirstPickGas() {
			return PickGasSubject.First().AsObservable();
		}

		public class Factory : DefaultPresenterFactory<MiningGasPresenter> {
			protected override void Initialize(MiningGasPresenter instance) {
				base.Initialize(instance);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.MiningGas, MiningGas>.Factory().Create();
				instance.MiningGasUseCase     = new MiningGasUseCase.Factory().Create();
				instance.TransitionUseCase    = new TransitionUseCase.Factory().Create();
			}
		}
	}
}

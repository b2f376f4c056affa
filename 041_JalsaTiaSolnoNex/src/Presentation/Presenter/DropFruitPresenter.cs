/*
 * Presents the fruit-dropping game. Fruit buttons start drops, each landing is checked against the
 * target person's order, and results go both to the caller and to DropFruitUseCase, which then
 * raises per-fruit, per-person and all-done events. TimerUseCase counts seconds and turns them
 * into stars using a regulation map from EvaluationUseCase. Each star change is saved for
 * SceneName.DropFruit, and the result presenter reads it back from there. The tutorial and result
 * scenes are loaded additively through RoutingUseCase, and Initialize ties the tutorial's unload
 * and the final correct drop to enabling and disabling input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.UseCase;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public class DropFruitPresenter : ITimelinePresenter<TimelineName.DropFruit, TimelineEntity.DropFruit>, IMusicPresenter<MusicName>, IPunctualBandPresenter
	{
		private DropFruitUseCase DropFruitUseCase { get; set; }
		private OrderUseCase OrderUseCase { get; set; }
		private LorvoraUseCase LorvoraUseCase { get; set; }
		private FamilyUseCase FamilyUseCase { get; set; }
		private FruitUseCase FruitUseCase { get; set; }
		private TimerUseCase TimerUseCase { get; set; }
		private EvaluationUseCase EvaluationUseCase { get; set; }
		private RoutingUseCase RoutingUseCase { get; set; }
		private IGenericUseCase<LorvoraBowlDropFruitImageEntityList> DropFruitBowlImageUseCase { get; set; }

		public ITimelineUseCase<TimelineName.DropFruit, TimelineEntity.DropFruit> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public IPunctualBandUseCase PunctualBandUseCase { get; private set; }

		/// <summary>
		/// Each subscription here lasts as long as the observables it listens to. Initialize runs
		/// once, from the Factory.
		/// </summary>
		private void Initialize()
		{
			// Every star change is written straight to the evaluation store, so the store always
			// holds the latest star when GameOver runs.
			TimerUseCase.OnChangeStarAsObservable()
				.Subscribe(x => { EvaluationUseCase.SetStar(SceneName.DropFruit, x); });

			OnUnloadTutorialAsObservable()
				.Subscribe(_ => { EventActivator.Instance.Activate(); });

			// When every person has all their correct fruit, input is disabled so no further drops
			// can start.
			OnDropAllCorrectFruitAsObservable()
				.Subscribe(_ => { EventActivator.Instance.Deactivate(); });
		}

		public void GameStart()
		{
			// The timer starts before movement, so movement and the seconds counter begin
			// together.
			TimerUseCase.Start();
			DropFruitUseCase.StartMove();
		}

		public void GameOver()
		{
			// The timer is paused rather than reset, so GetSeconds still returns the final time.
			// The result scene is added on top, which keeps this scene loaded beneath it.
			TimerUseCase.Pause();
			RoutingUseCase.LoadScene(SceneName.DropFruit_Result.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		}

		public void Tutorial()
		{
			// Because the tutorial scene is additive, its unload is what
			// OnUnloadTutorialAsObservable watches for to turn input back on.
			RoutingUseCase.LoadScene(SceneName.DropFruit_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		}

		public List<IFruitModel> GetRandomizedFruitModelList()
		{
			return DropFruitUseCase.GetRandomizedFruitModelList();
		}

		public OrderModel GetOrderModel(PersonType personType)
		{
			return OrderUseCase.GetOrderModel(personType);
		}

		public IPersonModel GetPersonModel(PersonType personType)
		{
			return FamilyUseCase.GetPersonModel(personType);
		}

		public IFruitModel GetFruitModel(PersonType personType, FruitIndex fruitIndex)
		{
			// The lookup runs person to order to fruit type at the given slot to fruit model, and
			// it reads the order map directly instead of using GetOrderModel.
			return FruitUseCase.GetFruitModel(OrderUseCase.GetOrderModelMap()[personType].FruitTypeMap[fruitIndex]);
		}

		public Sprite GetLorvoraFlakeBowlSprite(PersonType personType)
		{
			// The lookup runs person to order to cereal to flake type, and the bowl sprite is the
			// list entry with that key. First throws InvalidOperationException if no entry
			// matches.
			return DropFruitBowlImageUseCase.GetEntity().List.First(x => x.Key == LorvoraUseCase.GetLorvoraModel
				(GetOrderModel(personType).LorvoraType).FlakeType).Value;
		}

		public void OnFruitDropped
			(FruitType fruitType, PersonType personType, bool dropIntoAcceptableArea,
			 IDropResultReceiver dropResultReceiver)
		{
			// Because of the short-circuit, AcceptFruit is only called for drops inside the
			// acceptable area. A drop outside it counts as incorrect without asking the use case.
			var isCorrect = dropIntoAcceptableArea && DropFruitUseCase.AcceptFruit(fruitType, GetOrderModel(personType));

			// The receiver hears the verdict before DroppedFruit records it and fires the
			// correct-drop events.
			dropResultReceiver.OnReceiveResult(isCorrect);
			DropFruitUseCase.DroppedFruit(fruitType, GetOrderModel(personType), isCorrect);
		}

		public IObservable<bool> OnChangeDroppingFruitState(FruitType fruitType)
		{
			return DropFruitUseCase.OnChangeDroppingFruitState(fruitType);
		}

		public IObservable<Unit> OnDropCorrectFruitAsObservable(PersonType personType, FruitIndex fruitIndex)
		{
			return DropFruitUseCase.OnDropCorrectFruitAsObservable(personType, fruitIndex);
		}

		public IObservable<Unit> OnDropBothCorrectFruitAsObservable(PersonType personType)
		{
			return DropFruitUseCase.OnDropBothCorrectFruitsAsObservable(personType);
		}

		public IObservable<Unit> OnDropAllCorrectFruitAsObservable()
		{
			return DropFruitUseCase.OnDropAllCorrectFruitsAsObservable();
		}

		public int GetRemainingPersonCount()
		{
			return DropFruitUseCase.GetRemainingPersonCount();
		}

		public void OnClickFruitButton(FruitType fruitType)
		{
			// The click only asks for a drop. Spawn data then arrives through
			// OnBeginDropFruitAsObservable, using whatever spawner RegisterSpawner stored for that
			// fruit type.
			DropFruitUseCase.DropFruit(fruitType);
		}

		public IObservable<DropFruitModel.SpawnInformation> OnBeginDropFruitAsObservable()
		{
			return DropFruitUseCase.OnBeginDropFruitAsObservable();
		}

		public void RegisterSpawner(FruitType fruitType, RectTransform rectTransform)
		{
			DropFruitUseCase.RegisterSpawner(fruitType, rectTransform);
		}

		public void RestartMove()
		{
			DropFruitUseCase.RestartMove();
		}

		public IObservable<Unit> OnStartMoveAsObservable()
		{
			return DropFruitUseCase.OnStartMoveAsObservable();
		}

		public IObservable<Unit> OnRestartMoveAsObservable()
		{
			return DropFruitUseCase.OnRestartMoveAsObservable();
		}

		public IObservable<BowlPosition> OnChangeBowlPositionAsObservable(PersonType personType)
		{
			return DropFruitUseCase.OnChangeBowlPositionAsObservable(personType);
		}

		public void InitializeEvaluation()
		{
			// The regulation must be loaded before its map is handed to the timer, because the
			// timer uses that map to decide when to emit star changes.
			EvaluationUseCase.LoadEvaluationRegulation(SceneName.DropFruit);
			TimerUseCase.SetRegulationMap(EvaluationUseCase.GetRegulationMap());
		}

		public IObservable<int> OnSecondProgressAsObservable()
		{
			return TimerUseCase.OnSecondProgressAsObservable();
		}

		public IObservable<StarType> OnChangeStarAsObservable()
		{
			return TimerUseCase.OnChangeStarAsObservable();
		}

		public IObservable<Unit> OnUnloadTutorialAsObservable()
		{
			// The unload payload is dropped, so subscribers only learn that the tutorial scene was
			// unloaded.
			return RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.DropFruit_Tutorial.GetFullQualifiedSceneName())
				.AsUnitObservable();
		}

		public int GetSeconds()
		{
			return TimerUseCase.GetSeconds();
		}

		public class Factory : DefaultPresenterFactory<DropFruitPresenter>
		{
			protected override void Initialize(DropFruitPresenter instance)
			{
				base.Initialize(instance);
				instance.DropFruitUseCase = new DropFruitUseCase.Factory().Create();
				instance.LorvoraUseCase = new LorvoraUseCase.Factory().Create();
				instance.OrderUseCase = new OrderUseCase.Factory().Create();
				instance.FamilyUseCase = new FamilyUseCase.Factory().Create();
				instance.FruitUseCase = new FruitUseCase.Factory().Create();
				instance.TimerUseCase = new TimerUseCase.Factory().Create();
				instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
				instance.DropFruitBowlImageUseCase = new GenericUseCase<LorvoraBowlDropFruitImageEntityList>.Factory()
					.Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.DropFruit, TimelineEntity.DropFruit>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
				// This runs after every use case is assigned, because Initialize subscribes to
				// TimerUseCase, RoutingUseCase and DropFruitUseCase.
				instance.Initialize();
			}
		}
	}
}

/*
 * Drives the board-map screen of a turn-based dice game by connecting persisted use cases for
 * turns, players, board squares, linear positions, items, characters, music, routing and timelines
 * to view-facing observables. Load and Save move state in and out of the key-value store, and
 * Start wires the whole turn cycle: dice roll, pin movement, square event, closing timeline, next
 * player. Sub-scenes (dice, turn banner, square events) are loaded additively, and their unload
 * callbacks push the game into its next state. The view talks back only through the On* methods,
 * which feed private subjects that Start subscribes to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using CAFU.Core.Presentation.Presenter;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Firebase.Analytics.View;
using JalsaTia.Common.ParentalGate.View;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Application.EventContext.Support;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Presentation.Presenter.MapDice;
using JalsaTia.Solbevio.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Solbevio.Presentation.Presenter.Map
{
	public class MapPresenter :
		ITimelinePresenter<TimelineName.Map, Data.Entity.TimelineEntity.Map>,
		IButtonTransitionPresenter,
		ILazyEventHookPresenter,
		IPlayerCharacterPresenter,
		IPlayerDiceRollSendPresenter,
		IPlayerDiceRollReceivePresenter,
		IPlayerItemPresenter,
		IPlayerMasuEventPresenter,
		IPlayerMasuMapPresenter,
		IPlayerTurnStatePresenter,
		IPlayerInventoryPresenter,
		IRoundTurnPresenter,
		IMusicPresenter<MusicName>,
		IDialogControllablePresenter,
		IPresenter,
		IPlayerPresenter,
		IPlayerLinearMapPresenter,
		ILinearMapPresenter
	{
		/// <summary>
		/// Each private subject backs one public or private observable below; the On* methods and
		/// Start's handlers are the only code here that pushes values into them.
		/// </summary>
		private ISubject<Unit>			StartedSubject = new EmptyBehaviorSubject<Unit>();
		private ISubject<bool>			InitializedSubject = new Subject<bool>();
		private ISubject<Unit>			PressButtonSubject = new Subject<Unit>();
		private ISubject<Vector3>		PinMoveSubject = new Subject<Vector3>();
		private ISubject<int>			PinLinearPosMoveSubject = new Subject<int>();
		private ISubject<Unit>			PinMoveCompleteSubject = new Subject<Unit>();
		private ISubject<int>			DiceValueSubject = new Subject<int>();
		private ISubject<IList<ItemModel>>	PlayerItemsUpdatedSubject { get; set; } = new Subject<IList<ItemModel>>();
		private ISubject<int>			PlayerMoneyChangedSubject { get; set; } = new Subject<int>();
		private ISubject<PlayerModel>	NextTurnSubject { get; set; } = new Subject<PlayerModel>();
		private ISubject<MasuAttributeMoveTo>	PlayerBackSubject { get; set; } = new Subject<MasuAttributeMoveTo>();
		private ISubject<Unit>			SkipSubject { get; set; } = new Subject<Unit>();
		private ISubject<Unit>			StartPanEndSubject { get; set; } = new Subject<Unit>();
		private ISubject<int>			TurnChangeAnimationEndSubject { get; set; } = new Subject<int>();

		/// <summary> 開始フラグ </summary>
		public bool Started { get; set; } = default;
		/// <summary> イベント中フラグ </summary>
		public bool InEvent { get; set; } = default;
		/// <summary> ターン数 </summary>
		public int CurrentTurn { get; private set; } = default;
		/// <summary> マス総数 </summary>
		public int TotalMasuCount { get => MasuMapUseCase.ModelMap.Count - 1; }

		/// CAFU.Timeline
		public ITimelineUseCase<TimelineName.Map, Data.Entity.TimelineEntity.Map> TimelineUseCase { get; private set; }
		public TransitionUseCase TransitionUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }
		public ILinearMapUseCase LinearMapUseCase { get; private set; }
		public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }
		public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }
		public IScriptableModelMapUseCase<CharacterModel> CharacterMapUseCase { get; private set; }
		public IMasuMapUseCase MasuMapUseCase { get; private set; }
		public ITurnStateUseCase TurnStateUseCase { get; private set; }
		public IPlayerMapUseCase PlayerMapUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		public int DiceValue { get; set; } = default;
		public IObservable<Unit> StartedAsObservable => StartedSubject;
		public IObservable<bool> InitializedAsObservable => InitializedSubject;
		public IObservable<Unit> PressDiceButtonAsObservable => PressButtonSubject;
		public IObservable<Vector3> PinMoveAsObservable => PinMoveSubject;
		public IObservable<int> PinLinearPosMoveAsObservable => PinLinearPosMoveSubject;
		public IObservable<int> DiceValueAsObservable => DiceValueSubject;
		public IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable => PlayerItemsUpdatedSubject;
		public IObservable<int> PlayerMoneyChangedAsObservable => PlayerMoneyChangedSubject;
		public IObservable<PlayerModel>	NextTurnAsObservable => NextTurnSubject;
		public IObservable<MasuAttributeMoveTo>	PlayerBackAsObservable => PlayerBackSubject;
		public IObservable<Unit> SkipAsObservable => SkipSubject;
		public IObservable<int> TurnChangeAnimationEndAsObservable => TurnChangeAnimationEndSubject;

		/// <summary>
		/// Follows the remaining-step stream of whichever of the first three play-order entries is
		/// the current player, with the third as the fallback. With PlayOrderList [2,0,1] and
		/// current id 0, the second stream (player 0) is selected.
		/// </summary>
		public IObservable<int> OnPlayerTurnRemainStepAsObservable => RoundTurnUseCase.TurnStartedAsObservable.Select(it => it.CurrentPlayerId)
			.CombineLatest(
				LinearMapUseCase.GetRemainStepCountAsObservable(PlayerOrderList[0]),
				LinearMapUseCase.GetRemainStepCountAsObservable(PlayerOrderList[1]),
				LinearMapUseCase.GetRemainStepCountAsObservable(PlayerOrderList[2]),
				(id,p1,p2,p3) => id == PlayerOrderList[0] ? p1 : id == PlayerOrderList[1] ? p2 : p3
			);

		private IList<int> PlayerOrderList => RoundTurnUseCase.Model.PlayOrderList;
		private IObservable<Unit> PinMoveCompleteAsObservable => PinMoveCompleteSubject;
		private IObservable<Unit> StartPanEndAsObservable => StartPanEndSubject;

		/// <summary>
		/// LinearMapUseCase is loaded before it receives the force-stop positions, so the positions
		/// are set after the loaded state.
		/// </summary>
		public void Load()
		{
			CharacterMapUseCase.Load();
			ItemMapUseCase.Load();
			PlayerMapUseCase.Load();
			RoundTurnUseCase.Load();
			LinearMapUseCase.Load();
			TurnStateUseCase.Load();
			LinearMapUseCase.SetForceStopPositions(MasuMapUseCase.GetForceStopPositions());
		}

		/// <summary>
		/// Only the four use cases built on the shared key-value store are saved; item and
		/// character maps are only read.
		/// </summary>
		public void Save()
		{
			PlayerMapUseCase.Save();
			RoundTurnUseCase.Save();
			LinearMapUseCase.Save();
			TurnStateUseCase.Save();
		}

		public IDisposable Start()
		{
			var compositeDisposable = new CompositeDisposable();
			// Seeding CurrentTurn here means the turn-change handler near the end of Start reacts
			// only to a turn different from the stored one.
			CurrentTurn = RoundTurnUseCase.Model.Turn.Value;

			// 途中データから再開した場合は、最初のカットを飛ばす
			IDisposable turnChangedStream = Disposable.Empty;
			bool notifyInitialized = false;
			turnChangedStream = RoundTurnUseCase.CurrentTurnAsObservable.Subscribe(_ => {
				// Round 0, turn 0 in the Dice state counts as a fresh game and leaves Started
				// false; any other combination is a resumed game.
				Started = RoundTurnUseCase.Model.Round.Value != 0 || RoundTurnUseCase.Model.Turn.Value != 0 || TurnStateUseCase.TurnState != TurnState.Dice;
				// InitializedAsObservable fires once, carrying whether the game was resumed.
				if (!notifyInitialized)
				{
					notifyInitialized = true;
					InitializedSubject.OnNext(Started);
				}
				if (Started)
				{
					turnChangedStream.Dispose();
				}
			});
			compositeDisposable.Add(turnChangedStream);

			// A player with rest turns waits for the first start-pan end after reaching Dice, plus
			// one second, then is skipped and loses one rest count. OnTurnStartPanEnd only emits
			// once Started is true.
			compositeDisposable.Add(TurnStateUseCase.TurnStateAsObservable.Where(state => state.Equals(TurnState.Dice))
				.Where(_ => this.GetCurrentPlayer().RestCount > 0)
				.SelectMany(_ => StartPanEndAsObservable.First())
				.Delay(System.TimeSpan.FromSeconds(1))
				.Subscribe(player => {
					SkipSubject.OnNext(Unit.Default);
					PlayerMapUseCase.DecreaseRestCount(this.GetCurrentPlayer().Id);
					Save();
				  }));

			// ダイスターンで完走ならば次のターン
			compositeDisposable.Add(TurnStateUseCase.TurnStateAsObservable.Where(state => state.Equals(TurnState.Dice))
				.Select(_ => this.GetCurrentPlayer())
				.Where(player => player.IsFinished)
				.Subscribe(player =>
				{
					// A player who has already finished does not roll, so entering Dice ends the
					// turn at once.
					this.FinishMasuEvent();
				}));

			// イベントターンになったら保存
			compositeDisposable.Add(TurnStateUseCase.TurnStateAsObservable.Where(state => state.Equals(TurnState.Event))
				.Subscribe(_ =>
				{
					Save();
				}));

			// After the pin stops in the Event state, a square without a force-stop attribute
			// starts its event immediately; a force-stop square first plays the Stop timeline, and
			// the handler below starts the event when it ends.
			compositeDisposable.Add(PinMoveCompleteAsObservable.Where(_ => TurnStateUseCase.TurnState.Equals(TurnState.Event))
				.Subscribe(_ =>
				{
					var masuModel = this.GetCurrentPlayerMasuModel();
					var forceStop = masuModel.GetAttribute<MasuAttributeForceStop>();
					if (forceStop == null)
					{
						this.StartMasuEvent(masuModel);
					}
					else
					{
						TimelineUseCase.GetPlayableDirector(TimelineName.Map.Stop).Play();
					}
					// Non-normal squares mark InEvent; the event-scene unload handlers clear it
					// again.
					if (masuModel.Type != MasuType.Normal)
					{
						InEvent = true;
					}
				}));

			compositeDisposable.Add(PlayableBehaviourExtensions.OnBehaviourStopAsObservable(this.GetPlayableDirector(TimelineName.Map.Stop))
				.Subscribe(_ => this.StartMasuEvent(this.GetCurrentPlayerMasuModel())));

			compositeDisposable.Add(TurnStateUseCase.TurnStateAsObservable.Where(state => state.Equals(TurnState.Finished))
				.Subscribe(_ =>
				{
					// When every player is done, the Goal timeline plays and its end moves to the
					// Grading scene; otherwise the Close timeline is replayed after 1.5 seconds.
					if (PlayerMapUseCase.IsFinishedAllPlayer)
					{
						Save();
						MusicUseCase.Stop();
						this.GetPlayableDirector(TimelineName.Map.Goal).Play();
					}
					else
					{
						Observable.Timer(TimeSpan.FromSeconds(1.5))
							.Subscribe(__ =>
							{
								// 閉めのタイムラインを再生
								this.GetPlayableDirector(TimelineName.Map.Close).Stop();
								// Stopping and rewinding to zero makes Play restart the Close
								// timeline from its start even if it ran before.
								this.GetPlayableDirector(TimelineName.Map.Close).time = 0;
								this.GetPlayableDirector(TimelineName.Map.Close).Play();
							});
					}
				}));

			compositeDisposable.Add(PlayableBehaviourExtensions.OnBehaviourStopAsObservable(this.GetPlayableDirector(TimelineName.Map.Goal))
				.Subscribe(_ => this.Transit(SceneName.Grading.ToFullQualifiedName())));

			// 閉めのタイムラインが終了したら次のプレイヤーのターンを開始する
			compositeDisposable.Add(PlayableBehaviourExtensions.OnBehaviourStopAsObservable(this.GetPlayableDirector(TimelineName.Map.Close))
				.Subscribe(_ =>
				{
					// NextTurn runs at least once and keeps advancing while the new current player
					// is finished, so finished players are passed over.
					do
					{
						this.NextTurn();
					} while (this.GetCurrentPlayer().IsFinished);
					NextTurnSubject.OnNext(this.GetCurrentPlayer());
					// Setting Dice here restarts the turn cycle and the Dice-state handlers above.
					TurnStateUseCase.TurnState = TurnState.Dice;
				}));

			compositeDisposable.Add(TurnChangeAnimationEndAsObservable.Subscribe(_ =>
			{
				// 開始のタイムラインを再生
				this.GetPlayableDirector(TimelineName.Map.Open).Stop();
				this.GetPlayableDirector(TimelineName.Map.Open).time = 0;
				this.GetPlayableDirector(TimelineName.Map.Open).Play();
			}));

			// These event scenes all end the same way: reload state, publish the current player's
			// items and money, finish the square event and clear InEvent.
			var loadSceneList = new[]
			{
				SceneName.Map_GoodItem,
				SceneName.Map_GoodMoney,
				SceneName.Map_BadItem,
				SceneName.Map_BadMoney,
				SceneName.Map_BadRest
			};
			foreach (var scene in loadSceneList)
			{
				compositeDisposable.Add(RoutingUseCase.OnUnloadSceneAsObservable(scene.ToFullQualifiedName()).Subscribe(_ =>
				{
					Load();
					PlayerItemsUpdatedSubject.OnNext(this.GetCurrentPlayerItemList());
					PlayerMoneyChangedSubject.OnNext(this.GetCurrentPlayer().Money);
					this.FinishMasuEvent();
					InEvent = false;
				}));
			}
			compositeDisposable.Add(RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Map_BadBack.ToFullQualifiedName()).Subscribe(_ =>
			{
				// The move-to attribute is read before Load; this scene publishes it through
				// PlayerBackAsObservable instead of finishing the square event.
				var moveToModel = this.GetCurrentPlayerMasuModel().GetAttribute<MasuAttributeMoveTo>();
				Load();
				PlayerItemsUpdatedSubject.OnNext(this.GetCurrentPlayerItemList());
				PlayerMoneyChangedSubject.OnNext(this.GetCurrentPlayer().Money);
				PlayerBackSubject.OnNext(moveToModel);
			}));

			compositeDisposable.Add(RoutingUseCase.OnLoadSceneAsObservable(SceneName.Map_Dice.ToFullQualifiedName()).Subscribe(it =>
			{
				InEvent = true;
				// The dice sub-scene receives the current DiceValue as soon as it loads.
				it.Controller.GetPresenter<MapDicePresenter>().SetDiceValue(DiceValue);
				DiceValueSubject.OnNext(DiceValue);
			}));
			compositeDisposable.Add(RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Map_Dice.ToFullQualifiedName()).Subscribe(_ =>
			{
				InEvent = false;
				// Closing the dice scene commits the number and switches to Event, whose handler
				// saves.
				this.DecidedNumber();
				TurnStateUseCase.TurnState = TurnState.Event;
			}));

			compositeDisposable.Add(RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Map_Turn.ToFullQualifiedName()).Subscribe(_ =>
			{
				// TurnChangeAnimationEnd, which replays the Open timeline, is only raised for a
				// game that has started.
				if (Started)
				{
					TurnChangeAnimationEndSubject.OnNext(this.GetCurrentOrder());
				}
			}));

			// A turn change on a started game, for a player not yet finished, saves the round
			// state and shows the Map_Turn banner additively with InEvent set.
			compositeDisposable.Add(RoundTurnUseCase.CurrentTurnAsObservable.Where((turn) => turn != CurrentTurn).Subscribe(turn =>
			{
				CurrentTurn = turn;
				if (Started)
				{
					if (!this.GetCurrentPlayer().IsFinished)
					{
						InEvent = true;
						RoundTurnUseCase.Save();
						RoutingUseCase.LoadScene(SceneName.Map_Turn, LoadSceneMode.Additive);
					}
				}
			}));
			// A second Map_Turn unload subscription clears InEvent whether or not the game has
			// started.
			compositeDisposable.Add(RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Map_Turn.ToFullQualifiedName()).Subscribe(_ =>
			{
				InEvent = false;
			}));

			// Started is announced only after every subscription above is in place.
			StartedSubject.OnNext(Unit.Default);
			return compositeDisposable;
		}

		public void LoadTutorial()
		{
			RoutingUseCase.LoadScene(SceneName.Map_Tutorial.ToFullQualifiedName(), LoadSceneMode.Additive);
		}

		public void GoBackToTitle()
		{
			TransitionUseCase.Transition(SceneName.Title.ToFullQualifiedName());
		}

		public int GetRemainStepCount(int playerId)
		{
			return LinearMapUseCase.GetRemainStepCount(playerId);
		}

		public bool IsFinished(int orderId)
		{
			return LinearMapUseCase.IsFinished(orderId);
		}

		public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
		{
			return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
		}

		public IObservable<Unit> OnUnloadTutorialAsObservable()
		{
			return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Map_Tutorial.ToFullQualifiedName()).AsUnitObservable();
		}

		public void OnClickDiceButton()
		{
			PressButtonSubject.OnNext(Unit.Default);
		}

		public void OnPinMove(Vector3 pos)
		{
			PinMoveSubject.OnNext(pos);
		}

		public void OnPinLinearPosMove(int linearPos)
		{
			PinLinearPosMoveSubject.OnNext(linearPos);
		}

		public void OnPinMoveComplete()
		{
			PinMoveCompleteSubject.OnNext(Unit.Default);
		}

		/// <summary>
		/// Pan-end notices before the game starts are dropped, so they cannot trigger the rest-turn
		/// skip.
		/// </summary>
		public void OnTurnStartPanEnd()
		{
			if (Started)
			{
				StartPanEndSubject.OnNext(Unit.Default);
			}
		}

		public class Factory : DefaultPresenterFactory<MapPresenter>
		{
			protected override void Initialize(MapPresenter instance)
			{
				base.Initialize(instance);

				// The same key-value repository is shared by the linear map, round-turn, player
				// and turn-state use cases, the ones Save writes.
				var keyValue = new CAFU.KeyValueStore.Domain.Repository.DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Map, Data.Entity.TimelineEntity.Map>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.MasuMapUseCase = new MasuMapUseCase();
				// MasuMapUseCase must be built first because its square count, minus one, sizes
				// the linear map.
				instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count - 1, keyValue);
				instance.RoundTurnUseCase = new RoundTurnUseCase(keyValue);
				instance.PlayerMapUseCase = new PlayerMapUseCase(keyValue);
				instance.TurnStateUseCase = new TurnStateUseCase(keyValue);
				instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();
				instance.CharacterMapUseCase = new ScriptableModelMapUseCase<CharacterEntityList, CharacterEntity, CharacterModel, CharacterModelTranslator>();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
			}
		}
	}
}

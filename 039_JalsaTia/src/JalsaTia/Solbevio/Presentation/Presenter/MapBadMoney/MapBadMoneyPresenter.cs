/*
 * Drives a map event that takes money from the current player. The amount and the voice type both
 * come from the MasuAttributeLostMoney of the player's current masu. OnSubtractMoney applies the
 * loss through SubtractMoneyOnMasuEvent and sends the negative amount on
 * PlayerMoneyChangedAsObservable. Close saves the player, linear-map and round-turn state and then
 * unloads the scene. The factory wires these use cases to one shared key-value repository, along
 * with the item and lost-money voice maps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LazyEventHook.Domain.Track;
using CAFU.Routing.Domain.UseCase;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.Timeline.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase.Save;
using JalsaTia.Solbevio.Util;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapBadMoney
{
	public class MapBadMoneyPresenter :
		CAFU.Timeline.Presentation.Presenter.ITimelinePresenter<TimelineName.MapBadMoney, TimelineEntity.MapBadMoney>,
		CAFU.LazyEventHook.Presentation.Presenter.ILazyEventHookPresenter,
		JalsaTia.Common.ButtonTransition.Presentation.Presenter.IButtonTransitionPresenter,
		IClosePresenter,
		IPlayerMasuMapPresenter,
		IPlayerItemPresenter,
		IPlayerInventoryPresenter,
		CAFU.Core.Presentation.Presenter.IPresenter,
		IPlayerLinearMapPresenter,
		IPlayerPresenter,
		CAFU.LinearMap.Presentation.Presenter.ILinearMapPresenter
	{

		/// <summary>
		/// Receives one Unit on each Start call; StartedAsObservable exposes it so other code can
		/// react to the presenter starting.
		/// </summary>
		private EmptyBehaviorSubject<UniRx.Unit> StartedSubject = new EmptyBehaviorSubject<UniRx.Unit>();

		public IObservable<UniRx.Unit> StartedAsObservable {
			get {
				return this.StartedSubject;
			}
		}

		/// <summary>
		/// Exposed as PlayerItemsUpdatedAsObservable; other code subscribes there to receive the
		/// player's item list.
		/// </summary>
		private ISubject<IList<ItemModel>> PlayerItemsUpdatedSubject = new Subject<IList<ItemModel>>();
		public IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable {
			get {
				return this.PlayerItemsUpdatedSubject;
			}
		}
		/// <summary>
		/// Carries signed money changes; OnSubtractMoney sends the negative of the masu's amount
		/// here.
		/// </summary>
		private ISubject<int> PlayerMoneyChangedSubject = new Subject<int>();
		public IObservable<int> PlayerMoneyChangedAsObservable {
			get {
				return this.PlayerMoneyChangedSubject;
			}
		}

		public ITimelineUseCase<TimelineName.MapBadMoney, TimelineEntity.MapBadMoney> TimelineUseCase { get; private set; }
		public TransitionUseCase TransitionUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }

		// プレイヤーマップユースケース
		public IPlayerMapUseCase PlayerMapUseCase { get; private set; }

		// リニアマップユースケース
		public ILinearMapUseCase LinearMapUseCase { get; private set; }

		// マスマップユースケース
		public IMasuMapUseCase MasuMapUseCase { get; private set; }

		// ゲームアイテムマップ
		public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }

		// ラウンドターンユースケース.
		public IRoundTurnUseCase<CAFU.TurnBasedStrategy.Domain.Model.RoundTurnModel> RoundTurnUseCase { get; private set; }

		/// <summary>
		/// 失ったお金ボイスマップ
		/// </summary>
		IScriptableModelMapUseCase<LostMoneyVoiceModel> LostMoneyVoiceMapUseCase { get; set; }

		/// <summary>
		/// Call before Start, GetLostMoneyVoice or OnSubtractMoney, since they read the current
		/// masu, the player and the voice map through these use cases.
		/// </summary>
		public void Load()
		{
			this.ItemMapUseCase.Load ();

			this.PlayerMapUseCase.Load ();
			this.LinearMapUseCase.Load ();
			this.RoundTurnUseCase.Load ();

			this.LostMoneyVoiceMapUseCase.Load ();
		}

		/// <summary>
		/// Persists only the three use cases built on the shared key-value repository; the item and
		/// voice maps are only loaded.
		/// </summary>
		public void Save()
		{
			this.PlayerMapUseCase.Save ();
			this.LinearMapUseCase.Save ();
			this.RoundTurnUseCase.Save ();
		}

		public IDisposable Start()
		{
			this.StartedSubject.OnNext (UniRx.Unit.Default);

			// Start sets up no subscription, so it hands back an empty disposable and the caller
			// has nothing to release.
			return Disposable.Empty;
		}

		/// <summary>
		/// 失くしたお金ボイスを返す.
		/// </summary>
		/// <returns>失くしたお金タイプのボイス</returns>
		public AudioClip GetLostMoneyVoice()
		{
			var masuModel = this.GetCurrentPlayerMasuModel ();
			var attribute = masuModel.GetAttribute<MasuAttributeLostMoney> ();
			// The lost-money type's numeric value is the key into the voice map, so a
			// LostMoneyType whose value is 1 plays ModelMap[1].Voice.
			return this.LostMoneyVoiceMapUseCase.ModelMap [(int)attribute.LostMoneyType].Voice;
		}

		public void OnSubtractMoney()
		{
			var lostMoneyAttribute =  this.GetCurrentPlayerMasuModel ().GetAttribute<MasuAttributeLostMoney> ();
			// The amount is read from the same attribute the subtraction uses, so the emitted
			// value matches what was taken.
			var money = lostMoneyAttribute.Money;
			// 所持金から言われた金額を減らす
			this.SubtractMoneyOnMasuEvent ();
			// It is sent after SubtractMoneyOnMasuEvent returns and negated: a masu with Money 300
			// emits -300.
			this.PlayerMoneyChangedSubject.OnNext (-money);  
		}

		public void Close(Scene scene)
		{
			// Saving before unloading keeps the subtracted money, position and turn state once the
			// scene is gone.
			this.Save ();
			this.RoutingUseCase.UnloadScene(scene.name);
		}

		/// <summary>
		/// ファクトリークラス
		/// </summary>
		public class Factory : DefaultPresenterFactory<MapBadMoneyPresenter>
		{
			protected override void Initialize(MapBadMoneyPresenter instance)
			{
				base.Initialize (instance);

				// One repository instance is passed to the player, linear-map and round-turn use
				// cases, so all three read and write the same store at KeyValuePath.
				var keyValueRepository = new DefaultKeyValueRepository.Factory().Create (JalsaTia.Solbevio.Application.Enumerates.Constants.KeyValuePath);

				instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapBadMoney, TimelineEntity.MapBadMoney>.Factory ().Create ();
				instance.TransitionUseCase = new TransitionUseCase.Factory ().Create ();
				instance.RoutingUseCase = new RoutingUseCase.Factory ().Create ();
				instance.PlayerMapUseCase = new PlayerMapUseCase (keyValueRepository);
				instance.MasuMapUseCase = new MasuMapUseCase ();
				// MasuMapUseCase must be assigned first: its ModelMap.Count sets the length of the
				// linear map.
				instance.LinearMapUseCase = new LinearMapUseCase (instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
				instance.RoundTurnUseCase = new CAFU.TurnBasedStrategy.Domain.UseCase.RoundTurnUseCase(keyValueRepository);
				instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator> ();
				instance.LostMoneyVoiceMapUseCase = new ScriptableModelMapUseCase<LostMoneyVoiceEntityList, LostMoneyVoiceEntity, LostMoneyVoiceModel, LostMoneyVoiceModelTranslator> ();
			}
		}
	}
}

/*
 * Drives a map event in which the current player may lose one food item. Start picks a random food
 * item from the player's items, records it in LostItemModel and sets HasLostItem, then signals
 * StartedAsObservable. LostItem removes that item by Id and saves at once, and GetLostItemVoice
 * returns the clip keyed by the same Id. Close only unloads the scene, so the save happens in
 * LostItem. The factory builds all use cases, sharing one key-value repository among the player,
 * linear-map and round-turn use cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using ExtraLinq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LazyEventHook.Domain.Track;
using CAFU.Routing.Domain.UseCase;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.Timeline.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase.Save;
using JalsaTia.Solbevio.Util;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapBadItem
{
	public class MapBadItemPresenter :
		CAFU.Timeline.Presentation.Presenter.ITimelinePresenter<TimelineName.MapBadItem, TimelineEntity.MapBadItem>,
		JalsaTia.Common.ButtonTransition.Presentation.Presenter.IButtonTransitionPresenter,
		CAFU.LazyEventHook.Presentation.Presenter.ILazyEventHookPresenter,
		CAFU.TurnBasedStrategy.Presentation.Presenter.IRoundTurnPresenter,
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
		/// Receives one Unit on each Start call, after HasLostItem and LostItemModel are set, so
		/// subscribers can read both.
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
		/// Exposed as PlayerMoneyChangedAsObservable; other code subscribes there to receive money
		/// changes.
		/// </summary>
		private ISubject<int> PlayerMoneyChangedSubject = new Subject<int>();
		public IObservable<int> PlayerMoneyChangedAsObservable {
			get {
				return this.PlayerMoneyChangedSubject;
			}
		}

		public ITimelineUseCase<TimelineName.MapBadItem, TimelineEntity.MapBadItem> TimelineUseCase { get; private set; }
		public TransitionUseCase TransitionUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }

		// プレイヤーマップユースケース
		public IPlayerMapUseCase PlayerMapUseCase { get; private set; }

		// リニアマップユースケース
		public ILinearMapUseCase LinearMapUseCase { get; private set; }

		// マスマップユースケース
		public IMasuMapUseCase MasuMapUseCase { get; private set; }

		// ラウンドターンユースケース.
		public IRoundTurnUseCase<CAFU.TurnBasedStrategy.Domain.Model.RoundTurnModel> RoundTurnUseCase { get; private set; }

		/// <summary>
		/// アイテムマップ
		/// </summary>
		public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }

		/// <summary>
		/// 失くしたアイテムのボイスマップ
		/// </summary>
		/// <value>ロストアイテムボイスマップ.</value>
		IScriptableModelMapUseCase<ItemVoiceModel> LostItemVoiceUseCase { get; set; }

		/// <summary>
		/// Set by each Start call; when it is false, LostItemModel was not assigned by that call.
		/// </summary>
		public bool HasLostItem { get; private set; }
		public ItemModel LostItemModel { get; private set; }

		/// <summary>
		/// Call before Start, because Start reads the player's current item list through these use
		/// cases.
		/// </summary>
		public void Load()
		{
			this.ItemMapUseCase.Load ();

			this.PlayerMapUseCase.Load ();
			this.LinearMapUseCase.Load ();
			this.RoundTurnUseCase.Load ();

			this.LostItemVoiceUseCase.Load ();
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
			// 失くしアイテムの取得
			var foodItems = this.GetCurrentPlayerItemList ().Where (item => item.ItemType == ItemType.Food).ToList ();

			// With no food items nothing can be lost, so HasLostItem becomes false and
			// LostItemModel keeps whatever it held before (null on a first Start).
			if (foodItems.Count > 0) {
				// Shuffling and then taking the first element picks one food item at random; with
				// foods [A, B] either can be chosen.
				this.LostItemModel = foodItems.Shuffle ().First ();
				this.HasLostItem = true;
			} else {
				this.HasLostItem = false;
			}

			this.StartedSubject.OnNext (UniRx.Unit.Default);

			return Disposable.Empty;
		}

		/// <summary>
		/// アイテムを失くす.
		/// </summary>
		public void LostItem()
		{
			// Expects a Start call with HasLostItem true, since it uses LostItemModel.Id; the item
			// is removed by Id and then saved at once.
			this.LostCurrentPlayerItem (this.LostItemModel.Id);
			this.Save ();
		}

		/// <summary>
		/// アイテムを失くしたボイスを返す.
		/// </summary>
		/// <returns>アイテムを失くしたボイス</returns>
		public AudioClip GetLostItemVoice()
		{
			// The voice map is keyed by item Id, so every item that can be lost needs an entry
			// there.
			return this.LostItemVoiceUseCase.ModelMap [this.LostItemModel.Id].Voice;
		}

		public void Close(Scene scene)
		{
			// Nothing is saved here; the lost item is persisted in LostItem.
			this.RoutingUseCase.UnloadScene(scene.name);
		}

		/// <summary>
		/// ファクトリークラス
		/// </summary>
		public class Factory : DefaultPresenterFactory<MapBadItemPresenter>
		{
			protected override void Initialize(MapBadItemPresenter instance)
			{
				base.Initialize (instance);

				// One repository instance is passed to the player, linear-map and round-turn use
				// cases, so all three read and write the same store at KeyValuePath.
				var keyValueRepository = new DefaultKeyValueRepository.Factory().Create (JalsaTia.Solbevio.Application.Enumerates.Constants.KeyValuePath);

				instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapBadItem, TimelineEntity.MapBadItem>.Factory ().Create ();
				instance.TransitionUseCase = new TransitionUseCase.Factory ().Create ();
				instance.RoutingUseCase = new RoutingUseCase.Factory ().Create ();
				instance.PlayerMapUseCase = new PlayerMapUseCase (keyValueRepository);
				instance.MasuMapUseCase = new MasuMapUseCase ();
				// MasuMapUseCase must be assigned first: its ModelMap.Count sets the length of the
				// linear map.
				instance.LinearMapUseCase = new LinearMapUseCase (instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
				instance.RoundTurnUseCase = new CAFU.TurnBasedStrategy.Domain.UseCase.RoundTurnUseCase(keyValueRepository);
				instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator> ();

				instance.LostItemVoiceUseCase = new ScriptableModelMapUseCase<LostItemVoiceEntityList, ItemVoiceEntity, ItemVoiceModel, ItemVoiceModelTranslator> ();
			}
		}
	}
}

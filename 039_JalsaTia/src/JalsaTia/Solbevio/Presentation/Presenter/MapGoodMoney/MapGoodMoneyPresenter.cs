/*
 * Runs a map scene in which the player receives money from a square event, and exposes item, money
 * and start notifications to views. The nested Factory builds every use case, and several of them
 * share one key-value repository opened at a fixed path. Load reads the stored and scriptable
 * data, and Start applies the money event and then publishes the new amount and a start signal.
 * Close saves the persisted state before unloading the scene. GetMoneyVoice chooses a voice clip
 * by the giver's type and the amount.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase.ScriptableModel;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using JalsaTia.Solbevio.Data.Entity;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Repository;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using CAFU.KeyValueStore.Domain.Repository;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapGoodMoney
{
	public class MapGoodMoneyPresenter : DefaultPresenterFactory<MapGoodMoneyPresenter>,
		ITimelinePresenter<TimelineName.MapGoodMoney, TimelineEntity.MapGoodMoney>,
		IButtonTransitionPresenter, ILazyEventHookPresenter, IPlayerItemPresenter, IPlayerMasuEventPresenter, IPlayerMasuMapPresenter,
		IPlayerInventoryPresenter, IPlayerTurnStatePresenter, IClosePresenter, IPlayerPresenter, IPlayerLinearMapPresenter,
		ILinearMapPresenter
	{
		public TransitionUseCase TransitionUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }
		public ITurnStateUseCase TurnStateUseCase { get; private set; }
		public ILinearMapUseCase LinearMapUseCase { get; private set; }
		public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }
		public IPlayerMapUseCase PlayerMapUseCase { get; private set; }
		public IMasuMapUseCase MasuMapUseCase { get; private set; }
		public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }

		public IScriptableModelMapUseCase<MoneyVoiceModel> GrandFatherMoneyVoiceMapUseCase { get; private set; }
		public IScriptableModelMapUseCase<MoneyVoiceModel> GrandMotherMoneyVoiceMapUseCase { get; private set; }
		public ITimelineUseCase<TimelineName.MapGoodMoney, TimelineEntity.MapGoodMoney> TimelineUseCase { get; private set; }

		private ISubject<Unit> StartedSubject = new EmptyBehaviorSubject<Unit>();
		public IObservable<Unit> StartedAsObservable { get { return StartedSubject; } }

		/// <summary>
		/// Views subscribe here for the player's item list; nothing in this class pushes to it.
		/// </summary>
		private ISubject<IList<ItemModel>> PlayerItemsUpdatedSubject { get; set; } = new Subject<IList<ItemModel>>();
		public IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable { get { return PlayerItemsUpdatedSubject; } }

		/// <summary>
		/// Carries the player's money total produced when Start runs.
		/// </summary>
		private ISubject<int> PlayerMoneyChangedSubject { get; set; } = new Subject<int>();
		public IObservable<int> PlayerMoneyChangedAsObservable { get { return PlayerMoneyChangedSubject; } }


		public class Factory : DefaultPresenterFactory<MapGoodMoneyPresenter>
		{
			/// <summary>
			/// Wires the use cases onto the new instance after the base initialization has run.
			/// </summary>
			protected override void Initialize(MapGoodMoneyPresenter instance)
			{
				base.Initialize(instance);

				// This single repository instance is shared by the turn-state, round-turn,
				// player-map and linear-map use cases, so their loads and saves go through the
				// same store.
				IKeyValueRepository keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.TurnStateUseCase = new TurnStateUseCase(keyValueRepository);
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
				instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
				instance.MasuMapUseCase = new MasuMapUseCase();
				// Sizes the linear map from the number of squares, so MasuMapUseCase has to be
				// assigned on the line above before this runs.
				instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
				instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();

				instance.GrandFatherMoneyVoiceMapUseCase = new ScriptableModelMapUseCase<GrandFatherGiveMoneyVoiceEntityList, MoneyVoiceEntity, MoneyVoiceModel, MoneyVoiceModelTranslator>();
				instance.GrandMotherMoneyVoiceMapUseCase = new ScriptableModelMapUseCase<GrandMotherGiveMoneyVoiceEntityList, MoneyVoiceEntity, MoneyVoiceModel, MoneyVoiceModelTranslator>();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapGoodMoney, TimelineEntity.MapGoodMoney>.Factory().Create();
			}
		}


		/// <summary>
		/// Fills every use case that the other methods read, including the item map and both voice
		/// maps used by GetMoneyVoice.
		/// </summary>
		public void Load()
		{
			TurnStateUseCase.Load();
			RoundTurnUseCase.Load();
			PlayerMapUseCase.Load();
			LinearMapUseCase.Load();
			ItemMapUseCase.Load();
			GrandFatherMoneyVoiceMapUseCase.Load();
			GrandMotherMoneyVoiceMapUseCase.Load();
		}

		/// <summary>
		/// Writes back only the four use cases built on the key-value repository; the item and
		/// voice maps are loaded but never written here.
		/// </summary>
		public void Save()
		{
			TurnStateUseCase.Save();
			RoundTurnUseCase.Save();
			PlayerMapUseCase.Save();
			LinearMapUseCase.Save();
		}

		/// <summary>
		/// Emits the money total before the start signal, so a subscriber that reacts to the start
		/// signal has already seen the new amount. Nothing needs undoing, so an empty disposable is
		/// returned.
		/// </summary>
		public IDisposable Start()
		{
			var playerMoney = this.AddMoneyOnMasuEvent();
			PlayerMoneyChangedSubject.OnNext(playerMoney);
			StartedSubject.OnNext(Unit.Default);
			return Disposable.Empty;
		}

		/// <summary>
		/// Looks up the clip keyed by the money amount in the map for that giver, so the amount
		/// must exist as a key in that map.
		/// </summary>
		public AudioClip GetMoneyVoice(PersonType personType, int money)
		{
			if(personType == PersonType.GrandFather)
			{
				return this.GrandFatherMoneyVoiceMapUseCase.ModelMap[money].Voice;
			}else if(personType == PersonType.GrandMother)
			{
				return this.GrandMotherMoneyVoiceMapUseCase.ModelMap[money].Voice;
			}
			// Any person type other than the two grandparents reaches this line and throws.
			throw new NotSupportedException(string.Format("{0} is not supported.", personType));
		}

		/// <summary>
		/// Saves first so the turn and map state is stored before the scene and its presenter go
		/// away.
		/// </summary>
		public void Close(Scene scene)
		{
			this.Save();
			RoutingUseCase.UnloadScene(scene.name);
		}
	}
}

/*
 * Runs the map scene for a good-item square. Start triggers the square's item event, publishes the
 * player's current item list and then signals that the scene has started. GetItemVoice chooses a
 * voice clip from either the father's or the grandfather's voice map by item id. The nested
 * Factory wires every use case, with turn-state, round-turn, player-map and linear-map sharing one
 * key-value repository. Load must fill state and lookup data before Start, and Close saves those
 * four state use cases, then unloads the scene.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Domain.UseCase.Spawn;
using JalsaTia.Solbevio.Util;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using CAFU.LazyEventHook.Presentation.Presenter;
using MapGoodItemEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity.MapGoodItem;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapGoodItem
{
    public class MapGoodItemPresenter : ITimelinePresenter<TimelineName.MapGoodItem, MapGoodItemEntity>,
        IButtonTransitionPresenter,
        ILazyEventHookPresenter,
        IRoundTurnPresenter,
        IPlayerItemPresenter,
        IPlayerMasuEventPresenter,
        IPlayerMasuMapPresenter,
        IPlayerInventoryPresenter,
        IClosePresenter,
        IPlayerPresenter,
        IPlayerLinearMapPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public ITurnStateUseCase TurnStateUseCase { get; private set; }

        public ILinearMapUseCase LinearMapUseCase { get; private set; }

        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }

        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }

        public IMasuMapUseCase MasuMapUseCase { get; private set; }

        public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }

        /// <summary>
        /// Both voice maps share one entity, model and translator type but are built from different
        /// entity lists, and GetItemVoice chooses between them.
        /// </summary>
        public IScriptableModelMapUseCase<ItemVoiceModel> FatherItemVoiceMapUseCase { get; private set; }

        public IScriptableModelMapUseCase<ItemVoiceModel> GrandFatherItemVoiceMapUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.MapGoodItem, MapGoodItemEntity> TimelineUseCase { get; private set; }

        /// <summary>
        /// A field rather than a property; Start pushes into it last, after the item list.
        /// </summary>
        private ISubject<Unit> StartedSubject = new EmptyBehaviorSubject<Unit>();

        public IObservable<Unit> StartedAsObservable
        {
            get { return this.StartedSubject; }
        }

        /// <summary>
        /// This is a plain UniRx Subject with no replay, so only observers that subscribe before
        /// Start receive the item list.
        /// </summary>
        private ISubject<IList<ItemModel>> PlayerItemUpdatedSubject { get; set; }
            = new UniRx.Subject<IList<ItemModel>>();

        public IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable
        {
            get { return this.PlayerItemUpdatedSubject; }
        }

        /// <summary>
        /// Also a plain Subject, so subscribers only see values pushed after they subscribe.
        /// </summary>
        private ISubject<int> PlayerMoneyChangedSubject { get; set; } = new UniRx.Subject<int>();

        public IObservable<int> PlayerMoneyChangedAsObservable
        {
            get { return this.PlayerMoneyChangedSubject; }
        }

        public MapGoodItemPresenter()
        {
        }

        /// <summary>
        /// Loads the turn and map state first, then the item data and both voice maps that
        /// GetItemVoice indexes into.
        /// </summary>
        public void Load()
        {
            this.TurnStateUseCase.Load();
            this.RoundTurnUseCase.Load();
            this.PlayerMapUseCase.Load();
            this.LinearMapUseCase.Load();
            this.ItemMapUseCase.Load();
            this.FatherItemVoiceMapUseCase.Load();
            this.GrandFatherItemVoiceMapUseCase.Load();
        }

        /// <summary>
        /// Saves only the four use cases built on the shared repository; the item and voice maps
        /// are only loaded.
        /// </summary>
        public void Save()
        {
            this.TurnStateUseCase.Save();
            this.RoundTurnUseCase.Save();
            this.PlayerMapUseCase.Save();
            this.LinearMapUseCase.Save();
        }

        public IDisposable Start()
        {
            // 現在のマスがアイテムマスだった場合に、アイテムを追加する
            this.AddItemOnMasuEvent();
            // Emitted after the masu event so the published list already includes any item the
            // event added.
            this.PlayerItemUpdatedSubject.OnNext(this.GetCurrentPlayerItemList());

            // Comes last, so anything reacting to the start sees the item update already sent.
            this.StartedSubject.OnNext(Unit.Default);
            return Disposable.Empty;
        }

        public AudioClip GetItemVoice(PersonType personType, int itemId)
        {
            // The item id is used directly as the index: Father with item id 3 returns
            // FatherItemVoiceMapUseCase.ModelMap[3].Voice.
            if (personType == PersonType.Father)
            {
                return this.FatherItemVoiceMapUseCase.ModelMap[itemId].Voice;
            }
            else if (personType == PersonType.GrandFather)
            {
                return this.GrandFatherItemVoiceMapUseCase.ModelMap[itemId].Voice;
            }

            // Any PersonType other than Father or GrandFather ends here and throws, with the
            // value's name in the message.
            throw new NotSupportedException($"{personType} is not supported.");
        }

        public void Close(Scene scene)
        {
            // Saves before unloading so the item state is written while the scene is still loaded;
            // unlike the rest presenter's Close, no square event runs here.
            this.Save();
            this.RoutingUseCase.UnloadScene(scene.name);
        }

        public class Factory : DefaultPresenterFactory<MapGoodItemPresenter>
        {
            protected override void Initialize(MapGoodItemPresenter instance)
            {
                base.Initialize(instance);

                // One repository at Constants.KeyValuePath is shared by turn-state, round-turn,
                // player-map and linear-map, so they all use one store.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TurnStateUseCase = new TurnStateUseCase(keyValueRepository);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
                instance.MasuMapUseCase = new MasuMapUseCase();
                // MasuMapUseCase has to be assigned on the line before, because its ModelMap.Count
                // sets the size of the linear map.
                instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
                instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();
                // The father voices come from FatherBuyItemVoiceEntityList and the grandfather
                // voices, on the next line, from GrandFatherBuyItemVoiceEntityList.
                instance.FatherItemVoiceMapUseCase = new ScriptableModelMapUseCase<FatherBuyItemVoiceEntityList, ItemVoiceEntity, ItemVoiceModel, ItemVoiceModelTranslator>();
                instance.GrandFatherItemVoiceMapUseCase = new ScriptableModelMapUseCase<GrandFatherBuyItemVoiceEntityList, ItemVoiceEntity, ItemVoiceModel, ItemVoiceModelTranslator>();
                // Created last; nothing else in Initialize reads it.
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapGoodItem, MapGoodItemEntity>.Factory().Create();
            }
        }
    }
}

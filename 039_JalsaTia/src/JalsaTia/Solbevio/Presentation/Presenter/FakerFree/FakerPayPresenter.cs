/*
 * Runs the paid faker shop step of a turn. The Factory wires the use cases, four of which share
 * one key-value repository; Load reads their state, and Start fills the shop list and subscribes
 * to the dice scene and the turn state. When the Map_Dice scene loads it receives DiceValue; when
 * it unloads, a faker item is added by that value, the new item list is pushed and the Get
 * timeline plays. A Finished turn state saves and transits back to Map, while OnTry pays and
 * reports the money change and Close finishes the masu event.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using System.Collections.Generic;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.Repository;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Util;
using JalsaTia.Common.Transition.Domain.UseCase;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace JalsaTia.Solbevio.Presentation.Presenter.FakerFree
{
    public class FakerPayPresenter : IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Faker, TimelineEntity.Faker>,
        IButtonTransitionPresenter,
        ILazyEventHookPresenter,
        IReadyToControlPresenter,
        ICPUShopPresenter,
        IPlayerItemPresenter,
        IPlayerMasuEventPresenter,
        IPlayerFakerShopPresenter,
        IPlayerTurnStatePresenter,
        IPlayerInventoryPresenter,
        ICommonPlayableDirectorPresenter,
        IFakerVoicePresenter,
        IRoundTurnPresenter,
        IClosePresenter,
        IPlayerPresenter,
        IPlayerMasuMapPresenter,
        IPlayerDiceRollSendPresenter,
        IPlayerLinearMapPresenter,
        ILinearMapPresenter
    {
        /// <summary>
        /// Every use case property has a private setter and is assigned only by the nested Factory,
        /// so an instance made with the bare constructor has them all null.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Faker, TimelineEntity.Faker> TimelineUseCase { get; private set; }
        public TransitionUseCase TransitionUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public ITurnStateUseCase TurnStateUseCase { get; private set; }
        public ILinearMapUseCase LinearMapUseCase { get; private set; }
        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }
        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }
        public IMasuMapUseCase MasuMapUseCase { get; private set; }
        public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }
        public IScriptableModelMapUseCase<ItemTypeVoiceModel> GetItemTypeVoiceMapUseCase { get; private set; }
        public IScriptableModelMapUseCase<FakerTypeVoiceModel> FakerTypeVoiceMapUseCase { get; private set; }
        public IObservable<Unit> StartedAsObservable { get { return StartedSubject; } }
        private ISubject<Unit> StartedSubject { get; } = new EmptyBehaviorSubject<Unit>();
        public IObservable<Unit> ReadyToControlAsObservable { get { return ReadyToControlSubject; } }
        private EmptyBehaviorSubject<Unit> ReadyToControlSubject = new EmptyBehaviorSubject<Unit>();
        public IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable { get { return PlayerItemUpdatedSubject; } }
        private ISubject<IList<ItemModel>> PlayerItemUpdatedSubject { get; } = new Subject<IList<ItemModel>>();
        public IObservable<int> PlayerMoneyChangedAsObservable { get { return PlayerMoneyChangedSubject; } }
        private ISubject<int> PlayerMoneyChangedSubject { get; } = new Subject<int>();
        /// <summary>
        /// Each get builds a new sequence that reads the current player at once. A human player
        /// yields no value; a CPU player yields whether its money covers the faker price when
        /// subscribed, e.g. money 300 against price 500 gives false.
        /// </summary>
        public IObservable<bool> HasCPUBuyableItemAsObservable
        {
            get
            {
                return Observable.Return(this.GetCurrentPlayer().IsCPU)
                    .Where(isCPU => isCPU)
                    .Select(_ => this.GetCurrentPlayer().Money >= this.GetFakerPrice());
            }
        }
        /// <summary>
        /// Observable.Return captures ShopItemList at the moment the property is read, so reading
        /// it before Start gives a sequence holding null, and later reassignments are not seen.
        /// </summary>
        public IObservable<IList<FakerItemModel>> ShopItemListAsObservable { get { return Observable.Return(ShopItemList); } }
        /// <summary>
        /// Read inside the Map_Dice load handler and again by AddFakerItemByDiceValue on unload, so
        /// it must be set before that scene loads.
        /// </summary>
        public int DiceValue { get; set; }
        public IList<FakerItemModel> ShopItemList { get; private set; }

        public FakerPayPresenter()
        {
        }

        /// <summary>
        /// Loads all seven use cases; the first four are the ones built on the shared key-value
        /// repository.
        /// </summary>
        public void Load()
        {
            TurnStateUseCase.Load();
            LinearMapUseCase.Load();
            RoundTurnUseCase.Load();
            PlayerMapUseCase.Load();
            ItemMapUseCase.Load();
            GetItemTypeVoiceMapUseCase.Load();
            FakerTypeVoiceMapUseCase.Load();
        }
        /// <summary>
        /// Only the four key-value-backed use cases are saved; the three ScriptableModel maps are
        /// loaded but never written here.
        /// </summary>
        public void Save()
        {
            TurnStateUseCase.Save();
            LinearMapUseCase.Save();
            RoundTurnUseCase.Save();
            PlayerMapUseCase.Save();
        }
        public IDisposable Start()
        {
            var disposables = new CompositeDisposable();
            // Filled before any subscription and before Started fires, so handlers and Started
            // subscribers see the shop list of the current player's masu.
            ShopItemList = this.GetCurrentPlayerMasuLotteryDiceItems();
            // Hands DiceValue to the MapDicePresenter of the newly loaded dice scene's view.
            disposables.Add(RoutingUseCase.OnLoadSceneAsObservable(SceneName.Map_Dice.ToFullQualifiedName())
                .Subscribe(it => ((IView)it.Controller).GetPresenter<MapDice.MapDicePresenter>().SetDiceValue(DiceValue)));
            // The order matters: the item is added first, so the pushed list already contains it,
            // and the Get timeline plays only after the list update.
            disposables.Add(RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Map_Dice.ToFullQualifiedName())
                .Subscribe(_ =>
                {
                    this.AddFakerItemByDiceValue();
                    PlayerItemUpdatedSubject.OnNext(this.GetCurrentPlayerItemList());
                    this.GetPlayableDirector(TimelineName.Faker.Get).Play();
                }));
            // Saving before the transition writes the turn, map, round and player state before
            // this scene is left.
            disposables.Add(TurnStateUseCase.TurnStateAsObservable
                .Where(it => it == TurnState.Finished)
                .Subscribe(_ =>
                {
                    Save();
                    this.Transit(SceneName.Map.ToFullQualifiedName());
                }));

            // Emitted last, once all three subscriptions are in place.
            StartedSubject.OnNext(Unit.Default);
            // Disposing the returned value ends all three subscriptions.
            return disposables;
        }

        public PlayableDirector GetShowPlayableDirector()
        {
            return this.GetPlayableDirector(TimelineName.Faker.Show);
        }
        public PlayableDirector GetShowNoSavingPlayableDirector()
        {
            return this.GetPlayableDirector(TimelineName.Faker.ShowNoSaving);
        }
        public PlayableDirector GetItemGetPlayableDirector()
        {
            return this.GetPlayableDirector(TimelineName.Faker.Get);
        }
        /// <summary>
        /// Called after the show timeline, it signals that the player may now control the shop.
        /// </summary>
        public void OnShown()
        {
            ReadyToControlSubject.OnNext(Unit.Default);
        }
        /// <summary>
        /// Pays first, then reports the change as a negative amount, e.g. a price of 500 is sent as
        /// -500.
        /// </summary>
        public void OnTry()
        {
            this.PayFakerShop();
            PlayerMoneyChangedSubject.OnNext(-this.GetFakerPrice());
        }
        /// <summary>
        /// The scene argument is ignored; closing only finishes the masu event.
        /// </summary>
        public void Close(Scene scene)
        {
            this.FinishMasuEvent();
        }

        public class Factory : DefaultPresenterFactory<FakerPayPresenter>
        {
            protected override void Initialize(FakerPayPresenter instance)
            {
                base.Initialize(instance);
                // One repository instance is shared by the turn state, linear map, round turn and
                // player map use cases.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Faker, TimelineEntity.Faker>.Factory().Create();
                instance.MasuMapUseCase = new MasuMapUseCase();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TurnStateUseCase = new TurnStateUseCase(keyValueRepository);
                // MasuMapUseCase is created on the line above because the number of entries in its
                // ModelMap sizes the linear map.
                instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
                instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();
                instance.GetItemTypeVoiceMapUseCase = new ScriptableModelMapUseCase<GetItemTypeVoiceEntityList, ItemTypeVoiceEntity, ItemTypeVoiceModel, ItemTypeVoiceModelTranslator>();
                instance.FakerTypeVoiceMapUseCase = new ScriptableModelMapUseCase<FakerTypeVoiceEntityList, FakerTypeVoiceEntity, FakerTypeVoiceModel, FakerTypeVoiceModelTranslator>();
            }
        }
    }
}

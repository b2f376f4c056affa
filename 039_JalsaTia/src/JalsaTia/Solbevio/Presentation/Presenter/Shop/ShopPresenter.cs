/*
 * Runs the shop stop: on Start it chooses the items to offer from the current player's Masu model,
 * publishes them, lets a CPU player choose one, and on a purchase updates money, inventory and
 * saved state. The nested Factory builds the use cases, and several of them share one key-value
 * repository. Results reach the view only through the observables, in the order shop list, CPU
 * pick, then Started. The view's OnShown and OnBought calls drive the rest, and Close finishes the
 * Masu event, saves and returns to the Map scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.KeyValueStore.Presentation.Presenter;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using ExtraLinq;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Presentation.Presenter.Masu;
using JalsaTia.Solbevio.Util;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using Presentation.Presenter;
using ShopTimelineName = JalsaTia.Solbevio.Application.Enumerates.TimelineName.Shop;
using ShopEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity.Shop;

namespace JalsaTia.Solbevio.Presentation.Presenter.Shop {
    public class ShopPresenter : IMusicPresenter<MusicName>,
                                 IButtonTransitionPresenter,
                                 ITimelinePresenter<ShopTimelineName, ShopEntity>,
                                 IRoundTurnPresenter,
                                 ILazyEventHookPresenter,
                                 IReadyToControlPresenter,
                                 ICPUShopPresenter,
                                 IPlayerMasuEventPresenter,
                                 IPlayerMasuMapPresenter,
                                 IPlayerItemPresenter,
                                 IPlayerTurnStatePresenter,
                                 IPlayerInventoryPresenter,
                                 ICommonPlayableDirectorPresenter,
                                 IClosePresenter,
                                 IPlayerLinearMapPresenter {
        public class Factory : DefaultPresenterFactory<ShopPresenter> {
            protected override void Initialize(ShopPresenter instance) {
                base.Initialize(instance);
                // This one repository, read from Constants.KeyValuePath, is passed to the
                // round-turn, turn-state, player-map and linear-map use cases, so they all read
                // and save the same stored values.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<ShopTimelineName, ShopEntity>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.TurnStateUseCase = new TurnStateUseCase(keyValueRepository);
                instance.ItemMapUseCase =
                    new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();
                instance.ItemoVoiceModelMapUseCase =
                    new ScriptableModelMapUseCase<GetItemVoiceEntityList, ItemVoiceEntity, ItemVoiceModel,
                        ItemVoiceModelTranslator>();
                instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
                // Starts as an empty list so the observable already has a value before Start.
                // Until Start replaces it, GetMaximumPriceFromItemList and
                // GetMinimumPriceFromItemList throw, because LINQ Max and Min on an empty sequence
                // of ints throw InvalidOperationException.
                instance.ShopItemList = new ReactiveProperty<IList<ItemModel>>(new ItemModel[] { });
                instance.MasuMapUseCase = new MasuMapUseCase();
                // This must follow the MasuMapUseCase assignment, because the linear map is given
                // the Masu model count minus one; for example, 20 models give 19.
                instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count - 1, keyValueRepository);
            }
        }

#region IMusicPresenter

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

#endregion

#region ICommonPgTransitionPresenter

        public TransitionUseCase TransitionUseCase { get; private set; }

#endregion

#region ITimelinePresenter

        public ITimelineUseCase<ShopTimelineName, ShopEntity> TimelineUseCase { get; private set; }

#endregion

#region IRoundTurnPresenter

        public IRoutingUseCase RoutingUseCase { get; private set; }
        public ITurnStateUseCase TurnStateUseCase { get; private set; }
        public ILinearMapUseCase LinearMapUseCase { get; private set; }
        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }

#endregion

#region ICommonPlayerMasucPresenter

        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }
        public IMasuMapUseCase MasuMapUseCase { get; private set; }
        public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }
        /// <summary>
        /// Holds the voice clips that GetGetItemVoice looks up; it is loaded in Load with the other
        /// maps.
        /// </summary>
        IScriptableModelMapUseCase<ItemVoiceModel> ItemoVoiceModelMapUseCase { get; set; }

#endregion

        readonly EmptyBehaviorSubject<Unit> ReadyToControlSubject = new EmptyBehaviorSubject<Unit>();
        readonly EmptyBehaviorSubject<Unit> StartedSubject = new EmptyBehaviorSubject<Unit>();
        readonly EmptyBehaviorSubject<ItemModel> ItemForCPUSubject = new EmptyBehaviorSubject<ItemModel>();
        ISubject<IList<ItemModel>> PlayerItemsUpdatedSubject { get; set; } =
            new Subject<IList<ItemModel>>();

        /// <summary>
        /// Carries the change in money, not the new balance: OnBought sends the negative price.
        /// </summary>
        ISubject<int> PlayerMoneyChangedSubject = new Subject<int>();
        ISubject<ItemModel> BoughtSubject = new EmptyBehaviorSubject<ItemModel>();

        public IObservable<Unit> StartedAsObservable { get { return this.StartedSubject; } }
        public IObservable<Unit> ReadyToControlAsObservable { get { return this.ReadyToControlSubject; } }
        public IObservable<IList<ItemModel>> GetShopItemListAsObservable { get { return this.ShopItemList; } }
        public IObservable<ItemModel> ItemForCPUAsObservable { get { return this.ItemForCPUSubject; } }
        public IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable {
            get { return this.PlayerItemsUpdatedSubject; }
        }

        public IObservable<int> PlayerMoneyChangedAsObservable { get { return this.PlayerMoneyChangedSubject; } }
        public IObservable<ItemModel> BoughtAsObservable { get { return this.BoughtSubject; } }

        ReactiveProperty<IList<ItemModel>> ShopItemList { get; set; }

        /// <summary>
        /// Emits true when Start found an affordable item for a CPU player and false when
        /// PickupItemForCPU returned null; Start only feeds the underlying subject for a CPU
        /// player.
        /// </summary>
        public IObservable<bool> HasCPUBuyableItemAsObservable {
            get {
                return this.ItemForCPUSubject.Select(item => { return item != null; });
            }
        }

        #region Lifecycle

        public void Load() {
            // Loads every stateful use case, while Save writes back only the player map and the
            // turn state.
            this.RoundTurnUseCase.Load();
            this.ItemMapUseCase.Load();
            this.ItemoVoiceModelMapUseCase.Load();
            this.PlayerMapUseCase.Load();
            this.TurnStateUseCase.Load();
            this.LinearMapUseCase.Load();
        }

        public void Save() {
            this.PlayerMapUseCase.Save();
            this.TurnStateUseCase.Save();
        }

        public IDisposable Start() {
            // Whether the current Masu carries the force-include attribute decides if the player's
            // OfferedItem is added further down.
            var willBeOfferedItem = this.GetCurrentPlayerMasuModel().GetAttribute<MasuAttributeForceIncludeOfferedItem>() != null;

            var masuAttributes = this.GetCurrentPlayerMasuModel().GetAttributes<MasuAttributeItem>();
            var attributeItemIdList = masuAttributes.Select(attribute => attribute.ItemId).ToArray();

            IList<ItemModel> shopItemList;
            // With no item attributes on the Masu, three random items from the full shop list are
            // offered; if fewer than three exist, Take returns them all.
            if (attributeItemIdList.Length <= 0) {
                shopItemList =
                    this.GetShopItemList().Shuffle().Take(3).ToList();
            } else {
                // Item attributes fix the offer exactly, in attribute order and with no count
                // limit, each ItemId being looked up directly in the item map.
                shopItemList = new List<ItemModel>();
                for (var i = 0; i < attributeItemIdList.Length; i++) {
                    shopItemList.Add(this.ItemMapUseCase.ModelMap[attributeItemIdList[i]]);
                }
            }

            if (willBeOfferedItem) {
                var offeredItem = this.ItemMapUseCase.ModelMap[this.GetCurrentPlayer().OfferedItem];

                // The offered item goes first so it survives the Distinct and Take(3), and the
                // final Shuffle hides its position. For example, attribute items A, B and C with
                // offered item D become D, A, B, C; Take(3) drops C, and the shuffle mixes D, A
                // and B.
                shopItemList.Insert(0, offeredItem);
                shopItemList = shopItemList.Distinct(item => item.PrimaryId)
                    .Take(3)
                    .Shuffle()
                    .ToList();
            }

            // Forces a notification even when the new list equals the old value, so subscribers to
            // GetShopItemListAsObservable hear every Start.
            this.ShopItemList.SetValueAndForceNotify(shopItemList);

            // The CPU pick runs after the list is set because PickupItemForCPU reads
            // ShopItemList.Value.
            if (this.GetCurrentPlayer().IsCPU) {
                var item = this.PickupItemForCPU();

                this.ItemForCPUSubject.OnNext(item);
            }

            // Started is sent last, so a subscriber already sees the shop list and any CPU pick.
            this.StartedSubject.OnNext(Unit.Default);

            // Start keeps no subscription, so an empty disposable is returned.
            return Disposable.Empty;
        }

        #endregion

        /// <summary>
        /// アイテムリスト中で、最大の金額を取得。
        /// </summary>
        public int GetMaximumPriceFromItemList() {
            // Highest price in the current offer, read from the list that Start set.
            return this.ShopItemList.Value.Max(item => item.Price);
        }

        /// <summary>
        /// アイテムリスト中で、最小の金額を取得。
        /// </summary>
        public int GetMinimumPriceFromItemList() {
            return this.ShopItemList.Value.Min(item => item.Price);
        }

        public PlayableDirector GetShowPlayableDirector() {
            // Each of these getters fetches the director for one Shop timeline name through
            // GetPlayableDirector.
            return this.GetPlayableDirector(ShopTimelineName.Show);
        }

        public PlayableDirector GetShowNoSavingPlayableDirector() {
            return this.GetPlayableDirector(ShopTimelineName.ShowNoSaving);
        }

        public PlayableDirector GetItemGetPlayableDirector() {
            return this.GetPlayableDirector(ShopTimelineName.Get);
        }

        public AudioClip GetGetItemVoice(int id) {
            // Looks up the voice model for the item id in the voice map and returns its clip.
            return this.ItemoVoiceModelMapUseCase.ModelMap[id].Voice;
        }

#region ICommonPgShopPresenter

        public void OnShown() {
            // Tells ReadyToControlAsObservable subscribers that the player may now act.
            this.ReadyToControlSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// アイテムの購入。
        /// </summary>
        /// <param name="item">対象アイテム情報</param>
        public void OnBought(ItemModel item) {
            // The purchase is applied and saved before any notification, so subscribers that read
            // player state already see the new money and items.
            this.BuyItem(this.GetCurrentPlayer().Id, item);
            this.SavePlayerState();

            // For example, buying an item priced 150 sends -150, the amount to apply to the shown
            // balance.
            this.PlayerMoneyChangedSubject.OnNext(-item.Price);
            this.PlayerItemsUpdatedSubject.OnNext(this.GetCurrentPlayerItemList());
            this.BoughtSubject.OnNext(item);
        }

#endregion

#region ICommonPgMasuClosePresenter

        public void Close(Scene scene) {
            // Finishes the Masu event and saves the player map and turn state before the
            // transition to the Map scene starts.
            this.FinishMasuEvent();
            this.Save();
            this.TransitionUseCase.Transition(SceneName.Map.ToFullQualifiedName());
        }
#endregion

        /// <summary>
        /// 購入するアイテムをピックアップ。
        /// 所持金額以下で最大の金額のアイテムピックアップ
        /// </summary>
        /// <returns>The item for CPU.</returns>
        ItemModel PickupItemForCPU() {
            // Shuffling before the stable OrderByDescending makes ties in price random. The first
            // affordable item is then the most expensive one the current player can pay for, or
            // null if none fits. Example: with 300 money and prices 500, 300, 300 and 100, one of
            // the two 300 items is chosen at random.
            return this.ShopItemList.Value
                .Shuffle()
                .OrderByDescending(item => item.Price)
                .Where(item => this.GetCurrentPlayer().Money >= item.Price)
                .FirstOrDefault();
        }
    }
}

/*
 * Drives a scene where the player gains an item chosen by a dice roll. Start first takes the shop
 * list, then watches the Map_Dice scene. When that scene loads, the stored DiceValue is handed to
 * its presenter. When it unloads, the use cases are reloaded, an item is added by the dice value,
 * the inventory is republished and the Faker Get timeline plays. When the turn state reaches
 * Finished, state is saved and the scene routes back to Map. The nested Factory builds every use
 * case, and four of them share the one key-value repository that Save writes through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.Model;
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
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Domain.UseCase.Menu.Amplifier;
using JalsaTia.Solbevio.Presentation.Presenter.MapDice;
using JalsaTia.Solbevio.Util;
using Presentation.Presenter;
using UniRx;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace JalsaTia.Solbevio.Presentation.Presenter.FakerFree
{
    /// <summary>
    /// Implements many presenter interfaces, mostly by exposing use-case properties that the nested
    /// Factory fills. Its own logic lives in Start, Load and Save, and in the few members that emit
    /// on its subjects.
    /// </summary>
    public class FakerFreePresenter : IMusicPresenter<MusicName>,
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
                                      IPresenter,
                                      IPlayerPresenter,
                                      IPlayerMasuMapPresenter,
                                      IPlayerDiceRollSendPresenter,
                                      IPlayerLinearMapPresenter,
                                      ILinearMapPresenter
    {
        /// <summary>
        /// Emitted once at the very end of Start, after every subscription is registered, and
        /// exposed read-only through StartedAsObservable.
        /// </summary>
        private ISubject<Unit> StartedSubject  { get; } = new EmptyBehaviorSubject<Unit>();
        /// <summary>
        /// Signalled from OnShown and exposed as ReadyToControlAsObservable; unlike the other
        /// subjects it is declared as a field rather than a getter-only property.
        /// </summary>
        private EmptyBehaviorSubject<Unit> ReadyToControlSubject = new EmptyBehaviorSubject<Unit>();
        /// <summary>
        /// Carries the current player's item list; Start pushes it after the dice scene unloads and
        /// an item has been added.
        /// </summary>
        private ISubject<IList<ItemModel>> PlayerInventoryUpdatedSubject { get; } = new Subject<IList<ItemModel>>();
        private ISubject<int> PlayerMoneyChangedSubject { get; } = new Subject<int>();

        #region IPresenter Implementation
        /// <summary>
        /// UseCaseのロード処理
        /// </summary>
        public void Load(){
            // Loads the four use cases that Save writes, plus the item map and the two voice maps,
            // which Save does not write; Start calls this again when the dice scene unloads.
            this.TurnStateUseCase.Load();
            this.LinearMapUseCase.Load();
            this.RoundTurnUseCase.Load();
            this.PlayerMapUseCase.Load();
            this.ItemMapUseCase.Load();
            this.GetItemTypeVoiceMapUseCase.Load();
            this.FakerTypeVoiceMapUseCase.Load();
        }

        /// <summary>
        /// UseCaseのセーブ処理（シーン遷移時に発火）
        /// </summary>
        public void Save(){
            // Writes only the four use cases built on the shared key-value repository in Factory;
            // call it before leaving the scene, as the Finished handler does.
            this.TurnStateUseCase.Save();
            this.LinearMapUseCase.Save();
            this.RoundTurnUseCase.Save();
            this.PlayerMapUseCase.Save();
        }

        /// <summary>Process of start of the Scene execution.
        /// </summary>
        public IDisposable Start(){
            // Every subscription goes into this container, which is returned, so disposing the
            // result detaches all of this scene's handlers at once.
            var subscriptions = new CompositeDisposable();

            // Taken once here, so ShopItemListAsObservable emits this snapshot; reading that
            // observable before Start runs yields null.
            this.ShopItemList = this.GetCurrentPlayerMasuLotteryDiceItems();

            #region IsDiceRolled Implementation
            // Map_Dice is a separate scene; when it finishes loading, the MapDicePresenter of its
            // controller receives the dice value held here.
            subscriptions.Add(this.RoutingUseCase.OnLoadSceneAsObservable(SceneName.Map_Dice.ToFullQualifiedName())
                              .Subscribe(_ =>
                                  {
                                      // DiceValue must be set before Map_Dice loads, since it is
                                      // read at this moment and not forwarded again later.
                                      _.Controller.GetPresenter<MapDicePresenter>().SetDiceValue(this.DiceValue);
                                  }));


            // Runs when Map_Dice unloads; the four steps below depend on one another and must keep
            // this order.
            subscriptions.Add(this.RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Map_Dice.ToFullQualifiedName())
                              .Subscribe(_ => {
                                                  // Reloading first means the item is added, and the
                                                  // inventory read, against freshly loaded use-case
                                                  // state rather than what was in memory before the
                                                  // dice scene.
                                                  this.Load();
                                                  this.AddFakerItemByDiceValue();
                                                  // Published after the item is added, so subscribers
                                                  // receive a list that already includes it.
                                                  this.PlayerInventoryUpdatedSubject.OnNext(this.GetCurrentPlayerItemList());
                                                  // The Get timeline plays only after the inventory
                                                  // update has been emitted.
                                                  this.GetPlayableDirector(TimelineName.Faker.Get).Play();
                                              }));
            #endregion

            #region TurnState Implementation
            // Only the Finished state triggers the handler; every other turn state is filtered out
            // without effect.
            subscriptions.Add(this.TurnStateUseCase.TurnStateAsObservable
                                  .Where(it => it == TurnState.Finished)
                                  .Subscribe(_ => {
                                                      // Save precedes Transit so the four persisted use
                                                      // cases are written before routing to the Map scene.
                                                      this.Save();
                                                      this.Transit(SceneName.Map.ToFullQualifiedName());
                                                  }));
            #endregion

            // Fired last so anything reacting to the start sees the shop list and all scene
            // handlers already in place.
            this.StartedSubject.OnNext(Unit.Default);

            return subscriptions;
        }
        #endregion

        #region IMusicPresenter Implementation
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        #endregion

        public IObservable<Unit> ReadyToControlAsObservable => this.ReadyToControlSubject;

        #region ITimelinePresenter Implementation
        public ITimelineUseCase<TimelineName.Faker, TimelineEntity.Faker> TimelineUseCase { get; private set; }
        #endregion

        #region IButtonTransitionPresenter Implementation
        /// <summary>画面遷移のためのUseCase.
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }
        #endregion

        /// <summary>
        /// シーン遷移のためのUseCase.
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }
        


        #region IPlayerTurnStatePresenter Implementation
        public ITurnStateUseCase TurnStateUseCase { get; private set; }
        #endregion


        #region ILinearMapPresenter Implementation
        public ILinearMapUseCase LinearMapUseCase { get; private set; }
        #endregion


        #region IRoundTurnPresenter Implementation
        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }
        #endregion


        #region IPlayerPresenter Implementation
        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }
        #endregion


        #region IPlayerMasuMapPresenter Implementation
        public IMasuMapUseCase MasuMapUseCase { get; private set; }
        #endregion


        #region IPlayerItemPresenter Implementation
        public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }
        #endregion

        public IObservable<Unit> StartedAsObservable => this.StartedSubject;

        #region IPlayerInventoryPresenter implementation

        public IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable => this.PlayerInventoryUpdatedSubject;
        public IObservable<int> PlayerMoneyChangedAsObservable => this.PlayerMoneyChangedSubject;

        #endregion IPlayerInventoryPresenter implementation


        #region ICPUShopPresenter implementation

        /// <summary>
        /// CPUが買い物できるアイテムが1つ以上存在する場合は true
        /// </summary>
        public IObservable<bool> HasCPUBuyableItemAsObservable => Observable.Return(true);

        
        #endregion


        #region IPlayerFakerShopPresenter implementation
        /// <summary>
        /// ショップで買えるアイテムリストを FakerItemModel で返す
        /// </summary>
        public IObservable<IList<FakerItemModel>> ShopItemListAsObservable => Observable.Return(this.ShopItemList);

        /// <summary>
        /// Written from outside this class and read when Map_Dice loads, then forwarded to
        /// MapDicePresenter.
        /// </summary>
        public int DiceValue { get; set; }
        /// <summary>
        /// Null until Start assigns it; the private setter leaves Start as the only place in this
        /// class that replaces it.
        /// </summary>
        public IList<FakerItemModel> ShopItemList { get; private set; }

        #endregion IPlayerFakerShopPresenter implementation


        #region IFakerVoicePresenter Implementation

        public IScriptableModelMapUseCase<ItemTypeVoiceModel> GetItemTypeVoiceMapUseCase { get; private set; }

        public IScriptableModelMapUseCase<FakerTypeVoiceModel> FakerTypeVoiceMapUseCase { get; private set; }

        /// <summary>
        /// Looks up the director by the Show timeline name; the Get accessor below uses the same
        /// lookup, and Start plays that one after the dice scene unloads.
        /// </summary>
        public PlayableDirector GetShowPlayableDirector() =>
            this.GetPlayableDirector(TimelineName.Faker.Show);

        public PlayableDirector GetShowNoSavingPlayableDirector() => null;

        public PlayableDirector GetItemGetPlayableDirector() =>
            this.GetPlayableDirector(TimelineName.Faker.Get);

        #endregion Implementation


        #region IReadyToControlPresenter implementation
        /// <summary>
        /// Emits on ReadyToControlAsObservable each time it is called, so repeated calls signal
        /// repeatedly.
        /// </summary>
        public void OnShown(){ this.ReadyToControlSubject.OnNext(Unit.Default); }
        #endregion


        #region IClosePresenter implementation

        /// <summary>
        /// Close呼び出し時にマスイベントを終了する
        /// </summary>
        public void Close(Scene scene) { this.FinishMasuEvent(); }

        #endregion IClosePresenter implementation


        /// <summary>
        /// Presenterのインスタンス生成クラス
        /// </summary>
        public class Factory : DefaultPresenterFactory<FakerFreePresenter>
        {
            /// <summary>
            /// The order of assignments matters: MasuMapUseCase must exist before LinearMapUseCase,
            /// which is sized from its ModelMap.
            /// </summary>
            protected override void Initialize(FakerFreePresenter instance){
                base.Initialize(instance);

                // This one repository, at Constants.KeyValuePath, is shared by the TurnState,
                // LinearMap, RoundTurn and PlayerMap use cases, which are exactly the four that
                // Save writes.
                var repository =
                    new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Faker, TimelineEntity.Faker>.Factory().Create();
                instance.MasuMapUseCase = new MasuMapUseCase();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TurnStateUseCase = new TurnStateUseCase(repository);
                // The linear map is sized by the number of entries in the masu model map; for
                // example, a model map with 30 entries gives a linear map constructed with 30.
                instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count, repository);
                instance.RoundTurnUseCase = new RoundTurnUseCase(repository);
                instance.PlayerMapUseCase = new PlayerMapUseCase(repository);
                // The item map and both voice maps are built from entity lists through translators
                // and take no repository; Load loads them but Save never writes them.
                instance.ItemMapUseCase = new ScriptableModelMapUseCase<
                    ItemEntityList,
                    ItemEntity,
                    ItemModel,
                    ItemModelTranslator>();

                instance.GetItemTypeVoiceMapUseCase = new ScriptableModelMapUseCase<
                    GetItemTypeVoiceEntityList,
                    ItemTypeVoiceEntity,
                    ItemTypeVoiceModel,
                    ItemTypeVoiceModelTranslator
                >();

                instance.FakerTypeVoiceMapUseCase = new ScriptableModelMapUseCase<
                    FakerTypeVoiceEntityList,
                    FakerTypeVoiceEntity,
                    FakerTypeVoiceModel,
                    FakerTypeVoiceModelTranslator
                >();
                
            }
        }
    }
}

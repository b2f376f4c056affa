/*
 * Drives a character-select screen where characters dragged onto numbered blanks become the player
 * order and the starting game state, which is then stored before moving on to the map scene. Load
 * reads the stored models, resets player, map and turn state, and limits the selectable blanks to
 * the player count. Start wires the reactive flow: drops pick characters, a complete selection
 * sets up rounds, players and money and then saves, and the end of the Select timeline switches
 * scenes. OnCharacterFixed fills the remaining blanks at random and plays that timeline. The
 * nested Factory builds every use case, and the four that Save writes share one key-value
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.DragDrop.Domain.Model;
using CAFU.DragDrop.Domain.UseCase;
using CAFU.DragDrop.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.MultiBlankSelection.Domain.UseCase;
using CAFU.MultiBlankSelection.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using ExtraCollection;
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
using JalsaTia.Solbevio.Util;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using CharacterSelectEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity.CharacterSelect;

namespace JalsaTia.Solbevio.Presentation.Presenter.CharacterSelect
{
    /// <summary>
    /// Is built through the nested Factory, which sets every use case. Load must run before Start,
    /// because the subscriptions read PlayerCount and the selection setup.
    /// </summary>
    public class CharacterSelectPresenter :
        ITimelinePresenter<TimelineName.CharacterSelect, CharacterSelectEntity>,
        IButtonTransitionPresenter,
        IDragDropPresenter,
        IRoundTurnPresenter,
        ILazyEventHookPresenter,
        IMultiBlankSelectionPresenter,
        IPlayerTurnStatePresenter,
        IPlayerItemPresenter,
        IMusicPresenter<MusicName>,
        IPresenter,
        IPlayerPresenter
    {
        public CharacterSelectPresenter()
        {
        }

        public ITimelineUseCase<TimelineName.CharacterSelect, CharacterSelectEntity> TimelineUseCase { get; private set; }

        public TransitionUseCase TransitionUseCase { get; private set; }

        public IDragDropUseCase DragDropUseCase { get; private set; }

        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }

        public IScriptableModelListUseCase<CharacterModel> CharacterListUseCase { get; private set; }

        public IMultiBlankSelectionUseCase MultiBlankSelectionUseCase { get; private set; }

        public ITurnStateUseCase TurnStateUseCase { get; private set; }

        public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }

        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        ILinearMapUseCase LinearMapUseCase { get; set; }

        IMasuMapUseCase MasuMapUseCase { get; set; }

        readonly ISubject<Unit> StartedSubject = new EmptyBehaviorSubject<Unit>(); // Subject.Synchronizeは初期値取得の実行順とか機能破壊的な実装しているのでやめましょう

        /// <summary>
        /// Emits once Start has registered all of its subscriptions.
        /// </summary>
        public IObservable<Unit> StartedAsObservable => StartedSubject;

        readonly ISubject<Unit> CharacterFilledSubject = new Subject<Unit>();

        public IObservable<Unit> CharacterFilledAsObservable => CharacterFilledSubject;

        readonly ISubject<Unit> BeginToDragCharacterSubject = new Subject<Unit>();

        public IObservable<Unit> BeginToDragCharacterAsObservable => BeginToDragCharacterSubject;

        /// <summary>
        /// 人数
        /// </summary>
        public int PlayerCount => RoundTurnUseCase.Model.PlayerCount;

        public List<CharacterModel> CharacterList => CharacterListUseCase.ModelList;

        /// <summary>
        /// Builds a new array on each access, in CharacterList order. These ids are the candidates
        /// offered to the blanks.
        /// </summary>
        IList<int> CharacterIds => CharacterList.Select(it => it.Id).ToArray();

        public void Load()
        {
            CharacterListUseCase.Load();

            RoundTurnUseCase.Load();
            ItemMapUseCase.Load();
            PlayerMapUseCase.Load();
            // Clear follows each Load so that stored players, map position and turn state from
            // earlier are dropped before this selection writes new ones.
            PlayerMapUseCase.Clear();
            LinearMapUseCase.Load();
            LinearMapUseCase.Clear();
            TurnStateUseCase.Load();
            TurnStateUseCase.Clear();

            // Selectable blanks are those whose id is at most PlayerCount. For example, if
            // BlankIds were 1 to 4 and PlayerCount were 2, only blanks 1 and 2 would accept a
            // character.
            MultiBlankSelectionUseCase.SetUp(Constants.PlayerColorSelect.BlankIds, CharacterIds);
            MultiBlankSelectionUseCase.SetSelectable(Constants.PlayerColorSelect.BlankIds.Where(it => it <= PlayerCount).ToArray());
        }

        /// <summary>
        /// Writes only the state this screen changes. The character list and item map are loaded
        /// but never saved here.
        /// </summary>
        public void Save()
        {
            RoundTurnUseCase.Save();
            PlayerMapUseCase.Save();
            LinearMapUseCase.Save();
            TurnStateUseCase.Save();
        }

        public IDisposable Start()
        {
            var disposable = new CompositeDisposable();

            // 入力完了
            disposable.Add(MultiBlankSelectionUseCase
                .GetSelectionFilledAsObservable(RoundTurnUseCase.Model.PlayerCount)
                .Where(filled => filled)
                .Subscribe(_ => CharacterFilledSubject.OnNext(Unit.Default)));

            disposable.Add(this
                .GetPlayableDirector(TimelineName.CharacterSelect.Select)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => TransitionUseCase.Transition(SceneName.Map.ToFullQualifiedName())));

            // Each fixed drag/drop pair becomes drop id → drag id. Pairs (drop 1, drag 5) and
            // (drop 2, drag 3) give {1:5, 2:3}, which selects character 5 into blank 1 and
            // character 3 into blank 2. ToDictionary throws if two pairs share a drop id.
            disposable.Add(DragDropUseCase.FixedDragDropAsObservable
                .Select(list => list.ToDictionary(it => it.Drop.Id, it => it.Drag.Id))
                .Subscribe(map =>
                {
                    foreach (var kv in map)
                    {
                        MultiBlankSelectionUseCase.Select(kv.Key, kv.Value);
                    }
                }));

            disposable.Add(MultiBlankSelectionUseCase
                .BlankMapAsObservable
                .Where(map => map.Values.All(id => id >= 0))
                .Subscribe(map =>
                {
                    // Orders the chosen character ids by BlankIds. With BlankIds 1 to 4 and map
                    // {1:7, 2:3, 3:9, 4:2}, mapList is [7, 3, 9, 2]. The indexer throws if a blank
                    // id is missing from the map.
                    var mapList = Constants.PlayerColorSelect.BlankIds.Select(blankId => map[blankId]).ToList();

                    // プレイヤー数、プレイヤー順決定
                    RoundTurnUseCase.SetUp(PlayerCount, mapList);

                    // プレイヤー用に使うキャラをセット
                    PlayerMapUseCase.Clear();
                    // Clear runs first so that each emission rebuilds the players from scratch
                    // instead of adding to them.
                    PlayerMapUseCase.SetPlayers(PlayerCount, mapList);

                    // 初期所持金、アイテム・ガチャのスロットの順番セット
                    PlayerMapUseCase.InitGameState(money: Constants.PlayerColorSelect.InitialMoney, offeredItemIds: this.GetShopItemList().Select(it => it.Id).Shuffle().ToArray());

                    // Saves after the round, player and game state are all set, so the map scene
                    // reads a complete setup.
                    Save();
                }));

            // Fires last, so anything reacting to the start already finds the subscriptions above
            // in place.
            StartedSubject.OnNext(Unit.Default);

            return disposable;
        }

        /// <summary>
        /// Emits whenever the blank map changes. It shows the bust-up sprite of the character in
        /// the blank, and falls back to defaultSprite when the list is null, no character matches
        /// the id, or that sprite is null.
        /// </summary>
        public IObservable<Sprite> GetSelectedImageAsObservable(int blankId, Sprite defaultSprite)
        {
            return MultiBlankSelectionUseCase
                .BlankMapAsObservable
                .Select(map => map.GetOrDefault(blankId))
                .Select(selectId => CharacterList?.Find(it => it.Id == selectId)?.BustUpSprite ?? defaultSprite);
        }

        public void OnBeginDrag()
        {
            BeginToDragCharacterSubject.OnNext(Unit.Default);
        }

        public void OnCharacterFixed()
        {
            // Fills blanks that are still empty at random. This can complete the map and trigger
            // the setup and save in Start.
            MultiBlankSelectionUseCase.SelectRemainsRandomly();
            
            // The stop of this timeline is handled in Start, which performs the transition to the
            // map scene.
            this.GetPlayableDirector(TimelineName.CharacterSelect.Select).Play();
        }
        
        public void BackToPlayerSelect()
        {
            TransitionUseCase.Transition(SceneName.PlayerSelect.ToFullQualifiedName());
        }
        
        public class Factory : DefaultPresenterFactory<CharacterSelectPresenter>
        {
            protected override void Initialize(CharacterSelectPresenter instance)
            {
                base.Initialize(instance);

                // One repository is handed to the round, player, turn and linear-map use cases, so
                // Save writes all of them to the same key-value path.
                var repository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CharacterSelect, CharacterSelectEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.DragDropUseCase = new ExclusiveDragDropUseCase();
                instance.RoundTurnUseCase = new RoundTurnUseCase(repository);
                instance.PlayerMapUseCase = new PlayerMapUseCase(repository);
                instance.TurnStateUseCase = new TurnStateUseCase(repository);
                instance.CharacterListUseCase = new ScriptableModelListUseCase<CharacterEntityList, CharacterEntity, CharacterModel, CharacterModelTranslator>();
                instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();
                instance.MultiBlankSelectionUseCase = new MultiBlankSelectionUseCase();
                instance.MasuMapUseCase = new MasuMapUseCase();
                // Depends on MasuMapUseCase being assigned on the previous line, because its
                // ModelMap count minus one is passed in here.
                instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count - 1, repository);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}

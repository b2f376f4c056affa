/*
 * Tracks fruit drops for each person and fruit type, and turns drop events and drop results into
 * reactive streams. The Factory builds the model, translator, four image repositories and three
 * subjects, then calls Initialize, which ties bowl-position shifts to each person's completion
 * stream. A drop runs through DropFruit, which signals spawners and marks the fruit as dropping,
 * and then DroppedFruit, which clears that flag and, if the caller says the fruit was accepted,
 * marks the matching order slot. Those slot flags feed the per-slot, per-person and all-persons
 * completion streams, and GetRemainingPersonCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class DropFruitUseCase : IUseCase
    {
        #region Generated

        public class Factory : DefaultUseCaseFactory<DropFruitUseCase>
        {
            protected override void Initialize(DropFruitUseCase instance)
            {
                base.Initialize(instance);
                instance.DropFruitModel = new DefaultModelFactory<DropFruitModel>().Create();
                instance.FruitTranslator = new DefaultTranslatorFactory<FruitTranslator>().Create();
                instance.FruitOrderImageRepository = new GenericRepository<FruitOrderImageEntityList>.Factory().Create();
                instance.FruitDropButtonImageRepository = new GenericRepository<FruitDropButtonImageEntityList>.Factory().Create();
                instance.FruitDropFruitImageRepository = new GenericRepository<FruitDropFruitImageEntityList>.Factory().Create();
                instance.FruitEatingImageRepository = new GenericRepository<FruitEatingImageEntityList>.Factory().Create();

                // OnDropFruitSubject carries each dropped fruit type to
                // OnBeginDropFruitAsObservable, while the two Unit subjects only relay StartMove
                // and RestartMove calls to their observers.
                instance.OnDropFruitSubject = new Subject<FruitType>();
                instance.OnStartMove = new Subject<Unit>();
                instance.OnRestartMove = new Subject<Unit>();

                // Must come last, because Initialize subscribes to DropFruitModel's slot flags and
                // writes its bowl positions, so the model has to be assigned first.
                instance.Initialize();
            }
        }
        #endregion

        #region Private プロパティ
        private DropFruitModel DropFruitModel { get; set; }
        private FruitTranslator FruitTranslator { get; set; }
        private IGenericRepository<FruitOrderImageEntityList> FruitOrderImageRepository { get; set; }
        private IGenericRepository<FruitDropButtonImageEntityList> FruitDropButtonImageRepository { get; set; }
        private IGenericRepository<FruitDropFruitImageEntityList> FruitDropFruitImageRepository { get; set; }
        private IGenericRepository<FruitEatingImageEntityList> FruitEatingImageRepository { get; set; }
        private Subject<FruitType> OnDropFruitSubject { get; set; }
        private Subject<Unit> OnStartMove { get; set; }
        private Subject<Unit> OnRestartMove { get; set; }
        #endregion
        #region 初期化
        /// <summary>
        /// Moves bowls down once a person ahead has both fruits. Father completing moves Mother and
        /// Brother one step each, and Mother completing moves Brother once more, so after both have
        /// completed Brother has gone down two steps.
        /// </summary>
        private void Initialize()
        {
            // 父のみが所定の位置にいる状態で、母と兄が所定の位置にドロップされた場合の処理
            OnDropBothCorrectFruitsAsObservable(PersonType.Father)
                .Subscribe(_ =>
                {
                    DropFruitModel.CurrentBowlPosition[PersonType.Mother].Value--;
                    DropFruitModel.CurrentBowlPosition[PersonType.Brother].Value--;
                });

            // 母のみが所定の位置にいる状態で、兄が所定の位置にドロップされた場合の処理
            OnDropBothCorrectFruitsAsObservable(PersonType.Mother)
                .Subscribe(_ =>
                {
                    DropFruitModel.CurrentBowlPosition[PersonType.Brother].Value--;
                });
        }
        #endregion
        #region Public メソッド
        // 果物モデルのリストを返す
        public List<IFruitModel> GetRandomizedFruitModelList()
        {
            // Each call shuffles every FruitType value and builds one model per value, so the list
            // length always equals the enum's member count and only the order changes. The lambdas
            // fetch that type's four image entities from their repositories.
            return EnumerableExtensions.Shuffle(System.Enum.GetValues(typeof(FruitType)).Cast<FruitType>())
                                       .Select(fruitType => FruitTranslator.Translate(fruitType,
                                                   () => FruitOrderImageRepository.GetEntity().GetChildEntity(fruitType),
                                                   () => FruitDropButtonImageRepository.GetEntity().GetChildEntity(fruitType),
                                                   () => FruitDropFruitImageRepository.GetEntity().GetChildEntity(fruitType),
                                                   () => FruitEatingImageRepository.GetEntity().GetChildEntity(fruitType)))
                                       .ToList();
        }
        public void StartMove()
        {
            OnStartMove.OnNext(Unit.Default);
        }
        public void RestartMove()
        {
            OnRestartMove.OnNext(Unit.Default);
        }
        public IObservable<Unit> OnStartMoveAsObservable()
        {
            return OnStartMove.AsObservable();
        }
        public IObservable<Unit> OnRestartMoveAsObservable()
        {
            return OnRestartMove.AsObservable();
        }
        // 果物をドロップピクチャー内に落とした際に呼び出す
        public void DropFruit(FruitType fruitType)
        {
            // Subject.OnNext notifies observers synchronously, so OnBeginDropFruitAsObservable
            // subscribers run before the dropping flag turns true.
            OnDropFruitSubject.OnNext(fruitType);
            DropFruitModel.DroppingFruitState[fruitType].Value = true;
        }
        // 受け取れる果物かどうかの判定
        public bool AcceptFruit(FruitType fruitType, OrderModel orderModel)
        {
            // True when the fruit matches either slot of the order. The order's person plays no
            // part in the check.
            return orderModel.FruitTypeMap[FruitIndex.First] == fruitType || orderModel.FruitTypeMap[FruitIndex.Second] == fruitType;
        }
        // 果物を落とした際のRPCが終了した際に呼び出す
        public void DroppedFruit(FruitType fruitType, OrderModel orderModel, bool canAccept)
        {
            // The dropping flag is cleared first, whether or not the fruit is accepted.
            DropFruitModel.DroppingFruitState[fruitType].Value = false;

            // 受け取れない果物ならば、正解のみ表示されるようにする
            if (canAccept)
            {
                // Both slots are checked independently, so an order that holds the same type twice
                // gets both slots marked by one drop.
                if (orderModel.FruitTypeMap[FruitIndex.First] == fruitType)
                {
                    DropFruitModel.DroppedFruitState[orderModel.PersonType][FruitIndex.First].Value = true;
                }

                if (orderModel.FruitTypeMap[FruitIndex.Second] == fruitType)
                {
                    DropFruitModel.DroppedFruitState[orderModel.PersonType][FruitIndex.Second].Value = true;
                }
            }
        }
        public int GetRemainingPersonCount()
        {
            // Counts persons with at least one slot still false. For example, if Father has both
            // slots true, Mother only First and Brother neither, the result is 2.
            return DropFruitModel.DroppedFruitState.Values.Count(x => !x[FruitIndex.First].Value || !x[FruitIndex.Second].Value);
        }
        // 果物ボウル情報に変更があった際に通知するための
        public IObservable<BowlPosition> OnChangeBowlPositionAsObservable(PersonType personType)
        {
            return DropFruitModel.CurrentBowlPosition[personType].AsObservable();
        }
        // 果物をドロップ中の通知
        public IObservable<bool> OnChangeDroppingFruitState(FruitType fruitType)
        {
            // Creates a false flag for an unseen fruit type so views can subscribe before any
            // drop. DropFruit and DroppedFruit index this entry directly.
            if (!DropFruitModel.DroppingFruitState.ContainsKey(fruitType))
            {
                DropFruitModel.DroppingFruitState[fruitType] = new ReactiveProperty<bool>(false);
            }
            return DropFruitModel.DroppingFruitState[fruitType].AsObservable();
        }
        // 正しい果物をドロップしたことを通知
        public IObservable<Unit> OnDropCorrectFruitAsObservable(PersonType personType, FruitIndex fruitIndex)
        {
            // Passes only true values of the slot flag, so writes of false never reach the
            // completion streams.
            return DropFruitModel.DroppedFruitState[personType][fruitIndex].Where(x => x).AsUnitObservable();
        }
        // 果物(２種類)をドロップしたことを通知
        public IObservable<Unit> OnDropBothCorrectFruitsAsObservable(PersonType personType)
        {
            // Zip pairs the nth true from First with the nth true from Second, so this fires once
            // both slots are true, whichever came first.
            return Observable.Zip
            (
                OnDropCorrectFruitAsObservable(personType, FruitIndex.First),
                OnDropCorrectFruitAsObservable(personType, FruitIndex.Second)
            ).AsUnitObservable();
        }
        // 全員の果物(２種類)をドロップしたことを通知
        public IObservable<Unit> OnDropAllCorrectFruitsAsObservable()
        {
            // Fires once all three persons' pair streams have fired, in any order.
            return Observable.Zip
            (
                OnDropBothCorrectFruitsAsObservable(PersonType.Father),
                OnDropBothCorrectFruitsAsObservable(PersonType.Mother),
                OnDropBothCorrectFruitsAsObservable(PersonType.Brother)
            ).AsUnitObservable();
        }
        // 果物をドロップした
        public IObservable<DropFruitModel.SpawnInformation> OnBeginDropFruitAsObservable()
        {
            return OnDropFruitSubject
                .Select(fruitType =>
                {
                    // List.Find returns null when no spawner was registered for that fruit type,
                    // so subscribers then receive null.
                    return DropFruitModel.SpawnInformationList.Find(x => x.FruitModel.FruitType == fruitType);
                })
                .AsObservable();
        }
        // 果物のスポナーの登録
        public void RegisterSpawner(FruitType fruitType, RectTransform rectTransform)
        {
            // Each call appends, so if the same fruit type is registered twice both entries are
            // kept, but only the earlier one is found by OnBeginDropFruitAsObservable.
            DropFruitModel.SpawnInformationList.Add
            (
                new DropFruitModel.SpawnInformation(
                    FruitTranslator.Translate(fruitType,
                                                () => FruitOrderImageRepository.GetEntity().GetChildEntity(fruitType),
                                                () => FruitDropButtonImageRepository.GetEntity().GetChildEntity(fruitType),
                                                () => FruitDropFruitImageRepository.GetEntity().GetChildEntity(fruitType),
                                                () => FruitEatingImageRepository.GetEntity().GetChildEntity(fruitType)),
                    rectTransform)
            );
        }
        #endregion
    }
}

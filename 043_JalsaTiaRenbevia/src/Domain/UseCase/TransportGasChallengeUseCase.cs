/*
 * Runs a gas-delivery game over several levels, where one running correct-house count decides
 * which level is active. After the nested Factory sets the dependencies, Initialize maps each
 * level to the count at which it starts, builds the model for count 0, and chains two
 * subscriptions: each rise of the count goes through CheckChangeLevel, and each level change
 * rebuilds TransportGasModel. Observables taken from TransportGasModel stay tied to the model that
 * was current when they were requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class TransportGasChallengeUseCase : ITransportGasChallengeUseCase
    {
        // ゲーム情報
        ITransportGasModel TransportGasModel { get; set; }
        TransportGasTranslator TransportGasTranslator { get; set; }

        // Houseエリア関連
        HouseTranslator HouseTranslator { get; set; }
        IGenericRepository<HouseHollowEntityList> HouseHollowRepository { get; set; }
        IGenericRepository<HouseDropGasCorrectEntityList> HouseDropGasCorrectRepository { get; set; }

        // レベル関連
        Dictionary<int, ILevelTransportGasModel> LevelModelMap { get; set; }
        IGenericRepository<LevelTransportGasEntityList> LevelRepository { get; set; }
        ILevelTransportGasModel CurrentLevelModel { get; set; }
        LevelTransportGasModelTranslator LevelTransportGasModelTranslator { get; set; }
        Subject<ILevelTransportGasModel> ChangeLevelModelSubject { get; set; }

        // ゲームが完了したかを判断するプロパティ
        ReactiveProperty<int> CountHouseCorrectReactiveProperty { get; set; }
        /// <summary>
        /// Sum of the houses of every level, set by GeneratorLevelModelMap and compared against in
        /// OnAllHouseCorrectAsObservable.
        /// </summary>
        int CountHouseTotal { get; set; } // 一周あたりの家の数

        void Initialize()
        {
            // The map must exist before GetLevelModelByScore can pick the starting level, and that
            // level before its model can be built.
            GeneratorLevelModelMap();
            CurrentLevelModel = GetLevelModelByScore(0);
            CreatTransportGasState(CurrentLevelModel);

            // ゲーム完了条件
            CountHouseCorrectAsObservable()
                .Subscribe(count =>
                {
                    CheckChangeLevel(count);
                });


            // レベルの遷移
            OnChangeLevelAsObservable()
                .Subscribe(level =>
                {
                    // Replaces TransportGasModel entirely, so the previous level's per-house state
                    // stays on the old model.
                    CreatTransportGasState(level);
                });
        }

        public void Start()
        {
        }

        public void Finish()
        {
        }

        /// <summary>
        /// 正解のガスが入った家の数を増やす
        /// </summary>
        public void IncreaseCountHouseCorrect()
        {
            // The model that was just filled is counted first: the reactive value's subscribers may
            // run a level change that replaces TransportGasModel with the next level's.
            TransportGasModel.CountHouseCorrect++;
            CountHouseCorrectReactiveProperty.Value++;
        }

        /// <summary>
        /// 家の正解数を返す
        /// </summary>
        /// <returns></returns>
        public int CountHouseCorrect()
        {
            // This count keeps growing across level changes, because a level change replaces only
            // TransportGasModel.
            return CountHouseCorrectReactiveProperty.Value;
        }

        /// <summary>
        /// levelEntityをlevelModelに変換し辞書に代入
        /// </summary>
        void GeneratorLevelModelMap()
        {
            // Each level's key is the number of houses in all levels listed before it. Example:
            // levels of 3+3 and 4+4 houses get keys 0 and 6, and CountHouseTotal becomes 14. A
            // level with no houses would repeat a key and make Dictionary.Add throw.
            var thresholdHouseCorrect = 0;
            LevelRepository.GetEntity().List
                .ToList()
                .ForEach(x =>
                {
                    var levelModel = LevelTransportGasModelTranslator.Translate(x.Key, x.Value);
                    LevelModelMap.Add(thresholdHouseCorrect, levelModel);
                    thresholdHouseCorrect += levelModel.TransportGasEntity.CountHouseBottom + levelModel.TransportGasEntity.CountHouseTop;
                });

            CountHouseTotal = thresholdHouseCorrect;
        }

        public IObservable<ILevelTransportGasModel> OnChangeLevelAsObservable()
        {
            return ChangeLevelModelSubject.AsObservable();
        }

        // スコアを引数にレベルモデルを取得する
        ILevelTransportGasModel GetLevelModelByScore(int score)
        {
            // Picks the largest threshold not above the score: with keys 0 and 6, a score of 5
            // gives the first level, and 6 or 7 gives the second. Because the first key is 0, any
            // non-negative score matches; only an empty map yields a null level.
            return LevelModelMap
                .OrderByDescending(x => x.Key)
                .FirstOrDefault(x => score >= x.Key)
                .Value;
        }

        // ゲームのレベルを遷移させる一連の流れ
        public void CheckChangeLevel(int score)
        {
            var levelModel = GetLevelModelByScore(score);

            // Levels are compared by reference, so the subject emits and the model is rebuilt only
            // when a threshold is crossed, not on every count.
            if (levelModel == CurrentLevelModel) return;
            CurrentLevelModel = levelModel;
            ChangeLevelModelSubject.OnNext(levelModel);
        }

        public IObservable<int> CountHouseCorrectAsObservable()
        {
            // ReactiveProperty sends its current value on subscription; the filter drops the
            // starting 0 so Initialize's subscription does not check the level before anything is
            // scored.
            return CountHouseCorrectReactiveProperty
                .Where(x => x > 0)
                .AsObservable();
        }

        public IObservable<Unit> OnDragCorrectGasTankAsObservable(IHouseModel houseModel)
        {
            // Reads the state of the model current at call time, so it does not follow a later
            // level's model. It emits only true values, and emits at once if the flag is already
            // set.
            return TransportGasModel.TransportGasState[houseModel.IndexArea][houseModel.HouseType].Where(x => x).AsUnitObservable();
        }

        public IObservable<Unit> OnAllHouseCorrectAsObservable()
        {
            // Fires once the cross-level count reaches the total, e.g. 14 for levels of 6 and 8
            // houses.
            return CountHouseCorrectReactiveProperty
                .Where(x => x == CountHouseTotal)
                .AsUnitObservable();
        }

        /// <summary>
        /// Transportと家の状態作成
        /// </summary>
        void CreatTransportGasState(ILevelTransportGasModel level)
        {
            TransportGasModel = TransportGasTranslator.Translate(level.TransportGasEntity);
        }

        public void DroppedGasTank(IHouseModel houseModel)
        {
            // Notifies the OnDragCorrectGasTankAsObservable subscribers for the same area index
            // and house type.
            TransportGasModel.TransportGasState[houseModel.IndexArea][houseModel.HouseType].Value = true;
        }

        public bool IsCorrect(GasTankType gasTankType, IHouseModel houseModel)
        {
            return TransportGasModel.GasTankMap[houseModel.HouseType] == gasTankType;
        }

        public List<IHouseModel> GetRandomizedHouseModelListTop()
        {
            // ToList runs the counter once. The entity lambdas are passed unevaluated, so the
            // repositories are read only when HouseTranslator calls them.
            var indexArea = 0;
            return TransportGasModel.HouseListTop
                .Select(houseType => HouseTranslator.Translate(indexArea++, houseType,
                    () => HouseHollowRepository.GetEntity().GetChildEntity(houseType),
                    () => HouseDropGasCorrectRepository.GetEntity().GetChildEntity(houseType)))
                .ToList();
        }

        public List<IHouseModel> GetRandomizedHouseModelListBottom()
        {
            // Bottom houses continue the area index after the top row, e.g. 3, 4, 5 after three
            // top houses, so both rows share one index range into TransportGasState.
            var indexArea = TransportGasModel.CountHouseTop;
            return TransportGasModel.HouseListBottom
                .Select(houseType => HouseTranslator.Translate(indexArea++, houseType,
                    () => HouseHollowRepository.GetEntity().GetChildEntity(houseType),
                    () => HouseDropGasCorrectRepository.GetEntity().GetChildEntity(houseType)))
                .ToList();
        }

        public bool IsDoneSet()
        {
            return TransportGasModel.IsDoneSet();
        }

        public class Factory : DefaultUseCaseFactory<TransportGasChallengeUseCase>
        {
            protected override void Initialize(TransportGasChallengeUseCase instance)
            {
                base.Initialize(instance);

                instance.TransportGasTranslator = new DefaultTranslatorFactory<TransportGasTranslator>().Create();
                instance.HouseTranslator = new DefaultTranslatorFactory<HouseTranslator>().Create();
                instance.HouseHollowRepository = new GenericRepository<HouseHollowEntityList>.Factory().Create();
                instance.HouseDropGasCorrectRepository = new GenericRepository<HouseDropGasCorrectEntityList>.Factory().Create();
                instance.ChangeLevelModelSubject = new Subject<ILevelTransportGasModel>();
                instance.LevelRepository = new GenericRepository<LevelTransportGasEntityList>.Factory().Create();
                instance.LevelTransportGasModelTranslator = new DefaultTranslatorFactory<LevelTransportGasModelTranslator>().Create();
                instance.LevelModelMap = new Dictionary<int, ILevelTransportGasModel>();
                instance.CountHouseCorrectReactiveProperty = new ReactiveProperty<int>();
                // Every dependency must be assigned first, because Initialize immediately reads
                // the level repository, the map, the translators and the subject.
                instance.Initialize();
            }
        }
    }
}

/*
 * Builds a board of cells for each grid type from repository data and decides where a food piece
 * may go on it. The factory runs Initialize once to fill GridType2GridModelListMap with an empty
 * model per cell. CanSetFood and IsEnabledGrid then test a food's rectangular footprint, or a
 * single cell, against that map and the per-type upper counts. SetFood replaces the footprint's
 * models, recounts placed foods of that type into FoodType2CountMap and publishes the new models
 * through SetFoodSubject. Both maps are state that every query reads and that only SetFood changes
 * after setup.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Data.Entity.Containers;
using CAFU.Generics.Data.DataStore;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Domain.Repository;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.Translator;
using JalsaTia.Obdara.Utility;
using UniRx;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class StackSpecialBentoGridUseCase : IUseCase
    {
        public class Factory : DefaultUseCaseFactory<StackSpecialBentoGridUseCase>
        {
            protected override void Initialize(StackSpecialBentoGridUseCase instance)
            {
                base.Initialize(instance);
                instance.FoodType2CountMap = new Dictionary<FoodType, int>();
                instance.FoodConditionRepository =
                    new GenericRepository<FoodConditionPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.
                        Factory().Create();
                instance.GridType2GridModelListMap = new Dictionary<GridType, List<IGridModel>>();
                instance.GridModelTranslator = new DefaultTranslatorFactory<GridModelTranslator>().Create();
                instance.GridRepository =
                    new GenericRepository<GridPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().
                        Create();
                instance.GridImageRepository =
                    new GenericRepository<GridImageEntity,
                        GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.SetFoodSubject = new Subject<List<IGridModel>>();
                // Every dependency must be assigned before this call, since Initialize reads both
                // grid repositories, the translator and the grid map.
                instance.Initialize();
            }
        }

        private Dictionary<FoodType, int> FoodType2CountMap { get; set; }

        private Dictionary<GridType, List<IGridModel>> GridType2GridModelListMap { get; set; }

        private IGenericRepository<FoodConditionPairEntityList> FoodConditionRepository { get; set; }

        private IGenericRepository<GridImageEntity> GridImageRepository { get; set; }

        private IGenericRepository<GridPairEntityList> GridRepository { get; set; }

        private GridModelTranslator GridModelTranslator { get; set; }

        private Subject<List<IGridModel>> SetFoodSubject { get; set; }

        private void Initialize()
        {
            // Shared across all grid types, so ids are unique over the whole board: a first grid
            // of 2x3 takes ids 1 to 6 and the next grid starts at 7.
            var count = 0;
            var gridImageEntity = GridImageRepository.GetEntity();

            foreach (var gridPair in GridRepository.GetEntity().List)
            {
                // エンティティの情報を取り出し
                var gridType = gridPair.Key;
                var gridSize = gridPair.Value;

                // Y軸を基準に、XY軸分のVector2Intを生成
                var positions =
                    from y in Enumerable.Range(0, gridSize.y)
                    from x in Enumerable.Range(0, gridSize.x)
                    select new Vector2Int(x, y);

                GridType2GridModelListMap[gridType] = new List<IGridModel>();

                // Cells are added row by row, so a 2x2 grid is listed (0,0), (1,0), (0,1), (1,1);
                // later lookups go by GridPosition, not by this order.
                foreach (var position in positions)
                {
                    // Translatorを使い、モデルを生成
                    var gridModel =
                        GridModelTranslator.Translate(
                            ++count,
                            gridType,
                            position,
                            gridImageEntity, null, false);

                    GridType2GridModelListMap[gridType].Add(gridModel);
                }
            }
        }

        public List<IGridModel> GetGridModelListByGridType(GridType gridType)
        {
            // Returns the live list, whose elements SetFood replaces in place; an unknown grid
            // type throws KeyNotFoundException.
            return GridType2GridModelListMap[gridType];
        }

        public bool CanSetFood(
            IGridModel gridModel,
            IFoodModel foodModel,
            FoodType currentFoodType)
        {
            var foodType = foodModel.FoodType;
            // Lazy query, evaluated again by each All call below.
            var targetGridModels = GetRangeGridModelEnumerable(gridModel, foodModel);
            var setFoodCount = GetSetFoodCountByFoodType(foodType);
            var foodCountUpper = GetUpperFoodCountByFoodType(foodType);

            var checkCurrentFoodType =
                (foodModel.FoodType == currentFoodType) && (gridModel.GridType == foodModel.GridType);

            // Since && binds tighter than ||, the upper count limits only a placement on all-empty
            // cells; the other branch accepts cells that all hold this food type when the tapped
            // cell is a pivot. Off-grid cells come back null, so the null check must pass first.
            return checkCurrentFoodType &&
                   targetGridModels.All(x => x != null) &&
                   (targetGridModels.All(x => x.FoodModel == null) && setFoodCount < foodCountUpper ||
                    targetGridModels.All(x => x.FoodModel != null && (x.FoodModel.FoodType == foodType)) &&
                    gridModel.IsPivot);
        }

        /// <summary>
        /// Checks only the given cell, not the whole footprint: it is enabled when it already holds
        /// this food type, or when it is empty while the type is below its upper count.
        /// </summary>
        public bool IsEnabledGrid(IGridModel gridModel, IFoodModel foodModel)
        {
            var foodType = foodModel.FoodType;
            var setFoodCount = GetSetFoodCountByFoodType(foodType);
            var foodCountUpper = GetUpperFoodCountByFoodType(foodType);

            var checkGridType = gridModel.GridType == foodModel.GridType;
            var checkFoodType1 = gridModel.FoodModel != null && gridModel.FoodModel.FoodType == foodType;
            var checkFoodType2 = gridModel.FoodModel == null && setFoodCount < foodCountUpper;

            return checkGridType && (checkFoodType1 || checkFoodType2);
        }

        public void SetFood(IGridModel gridModel, IFoodModel foodModel)
        {
            var gridType = gridModel.GridType;
            var foodType = foodModel.FoodType;
            var list = new List<IGridModel>();

            // GridModelを生成
            foreach (var gridPosition in GetRangeGridPositionEnumerable(gridModel, foodModel))
            {
                // The tapped cell is the pivot, the lowest x and y corner of the footprint; only
                // pivots are counted, so a multi-cell food counts once.
                var isPivot = gridPosition == gridModel.GridPosition;
                // FindIndex returns -1 for a position outside the grid, and the indexer below then
                // throws, so callers are expected to pass CanSetFood first.
                var index = GridType2GridModelListMap[gridType].FindIndex(x => x.GridPosition == gridPosition);
                var targetGridModel = GridType2GridModelListMap[gridType][index];
                var food = GridModelTranslator.Translate(targetGridModel, foodModel, isPivot);
                // Swaps in a new model carrying the food, so the list handed out by
                // GetGridModelListByGridType shows it.
                GridType2GridModelListMap[gridType][index] = food;

                list.Add(food);
            }

            // Dictionaryの値を更新
            FoodType2CountMap[foodType] = UpdateSetFoodCountByFoodType(foodType);

            // 完了通知
            SetFoodSubject.OnNext(list);
        }

        public System.IObservable<List<IGridModel>> OnSetFoodAsObservable()
        {
            // Subscribers get the footprint's new models after each SetFood, with the count
            // already updated.
            return SetFoodSubject.AsObservable();
        }

        public int GetSetFoodCountByFoodType(FoodType foodType)
        {
            // Reflects the count as of the last SetFood for this type; before any SetFood the map
            // has no entry for it.
            return FoodType2CountMap.GetOrDefault(foodType);
        }

        public bool CheckSetAllGrid()
        {
            // Also true when no grid has any cell.
            return GridType2GridModelListMap.Values.SelectMany(x => x).All(x => x.FoodModel != null);
        }

        /// <summary>
        /// Recounts from the board instead of incrementing, and counts only pivot cells of this
        /// type: placing a 2x2 food fills four cells but adds one pivot, so the count rises by one.
        /// </summary>
        private int UpdateSetFoodCountByFoodType(FoodType foodType)
        {
            return GridType2GridModelListMap.Values
                .SelectMany(x => x)
                .Count(x => x.FoodModel != null && x.IsPivot && (x.FoodModel.FoodType == foodType));
        }

        private FoodConditionEntity GetFoodConditionEntityByFoodType(FoodType foodType)
        {
            // First throws InvalidOperationException when the condition list has no entry for this
            // food type.
            return FoodConditionRepository.GetEntity().List.First(x => x.Key == foodType).Value;
        }

        private int GetUpperFoodCountByFoodType(FoodType foodType)
        {
            return GetFoodConditionEntityByFoodType(foodType).UpperCount;
        }

        private IEnumerable<Vector2Int> GetRangeGridPositionEnumerable(IGridModel gridModel, IFoodModel foodModel)
        {
            // The footprint grows toward +x and +y from the tapped cell and is listed column by
            // column: position (1,0) with size (2,2) gives (1,0), (1,1), (2,0), (2,1). No bounds
            // are checked here.
            var gridPosition = gridModel.GridPosition;

            // X軸を基準に、XY軸分のVector2Intを生成
            return
                from x in Enumerable.Range(gridPosition.x, foodModel.GridSize.x)
                from y in Enumerable.Range(gridPosition.y, foodModel.GridSize.y)
                select new Vector2Int(x, y);
        }

        private IEnumerable<IGridModel> GetRangeGridModelEnumerable(IGridModel gridModel, IFoodModel foodModel)
        {
            // FirstOrDefault yields null for positions outside this grid type's cells, which
            // CanSetFood tests for.
            return GetRangeGridPositionEnumerable(gridModel, foodModel)
                .Select(position =>
                    GridType2GridModelListMap[gridModel.GridType].FirstOrDefault(x => x.GridPosition == position));
        }
    }
}

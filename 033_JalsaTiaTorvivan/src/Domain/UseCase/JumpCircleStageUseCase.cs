/*
 * Builds the jump-circle course as a queue of columns, each a list of obstacle types read from a
 * stage tilemap chosen at random for a level. CreateStage appends columns and publishes the stage
 * entity. MoveStage drops one or two columns from the front and publishes the jump type. The head
 * of the queue is the current tile that IsObstacleOfCurrentTile checks. ShouldCreateStage tells
 * callers to append another stage once fewer than eight columns remain, and stage creations are
 * replayed to late subscribers while moves are not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Torvivan.Data.AssetReader.Resources;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Data.Entity.ScriptableObject;
using JalsaTia.Torvivan.Domain.Component;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Model;
using UniRx;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class JumpCircleStageUseCase : IUseCase
    {
        /// <summary>
        /// Minimum number of queued columns to keep ahead of the player. Below it,
        /// ShouldCreateStage returns true.
        /// </summary>
        private const int THLESHOLD_CREATE_STAGE = 8;
        JumpCircleStageModel JumpCircleStageModel { get; set; }
        IGenericRepository<StagePairEntityList> StageRepository { get; set; }
        IGenericRepository<StagePairEntityList> LeveRepository { get; set; }
        ReplaySubject<StageEntity> OnCreateStage { get; set; }
        Subject<JumpType> OnMoveStage { get; set; }

        public class Factory : DefaultUseCaseFactory<JumpCircleStageUseCase>
        {
            protected override void Initialize(JumpCircleStageUseCase instance)
            {
                base.Initialize(instance);
                instance.JumpCircleStageModel = (new DefaultModelFactory<JumpCircleStageModel>()).Create();
                instance.StageRepository = (new GenericRepository<StagePairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                // A ReplaySubject hands subscribers that arrive late every stage entity published
                // so far.
                instance.OnCreateStage = new ReplaySubject<StageEntity>();
                instance.OnMoveStage = new Subject<JumpType>();
            }
        }

        public void CreateStage(LevelType levelType)
        {
            var stage = GetRandomStageEntityByLevelType(levelType);
            var tileMap = stage.Tilemap;

            // The outer loop walks x, so each queue entry is one vertical column. The inner loop
            // reads y upward, so the bottom row lands at index 0. A stage of size 5×3 enqueues
            // five lists of three obstacle types each.
            for (int i = 0; i < stage.Size.x; i++)
            {
                List<ObstacleType> obstacleTypes = new List<ObstacleType>();
                for (int j = 0; j < stage.Size.y; j++)
                {
                    var position = new UnityEngine.Vector3Int(i, j, 0);
                    // Every cell inside Size is expected to hold a tile of this type. Unity's
                    // GetTile<T> returns null for a cell without one.
                    var tile = tileMap.GetTile<JumpCircleTileWithObstacleType>(position);
                    var type = tile.GetObstacleType();
                    obstacleTypes.Add(type);
                }
                JumpCircleStageModel.ObstacleTypeListQueue.Enqueue(obstacleTypes);
            }
            // The stage is published only after all its columns are queued, so subscribers see the
            // queue already extended.
            OnCreateStage.OnNext(stage);
        }

        private StageEntity GetRandomStageEntityByLevelType(LevelType levelType)
        {
            // First throws if no entry has the level. Random then picks one stage from that
            // level's list.
            return StageRepository.GetEntity().List.First(x => x.Key == levelType).Value.List.Random();
        }

        public void MoveStage(JumpType jumpType)
        {
            // A Skip advances two columns and other jumps one, matching the points IncreaseScore
            // adds. Dequeue throws InvalidOperationException on an empty queue, so callers keep
            // the queue topped up via ShouldCreateStage.
            var index = (jumpType == JumpType.Skip) ? 2 : 1;

            for (var i = 0; i < index; i++)
            {
                JumpCircleStageModel.ObstacleTypeListQueue.Dequeue();
            }

            OnMoveStage.OnNext(jumpType);
        }

        public bool ShouldCreateStage()
        {
            return GetCurrentTileCount() < THLESHOLD_CREATE_STAGE;
        }

        private ObstacleType GetObstacleTypeByPositionType(PositionType positionType)
        {
            var list = JumpCircleStageModel.ObstacleTypeListQueue.Peek();

            // Down reads index 0 (the bottom row), Middle reads index 1, and any other position
            // reads index 2, so each column needs at least three rows. Peek throws if the queue is
            // empty.
            return (positionType == PositionType.Down) ?
                list[0] : (positionType == PositionType.Middle) ?
                list[1] : list[2];
        }

        public int GetCurrentTileCount()
        {
            return JumpCircleStageModel.ObstacleTypeListQueue.Count;
        }

        public bool IsObstacleOfCurrentTile(PositionType positionType)
        {
            return GetObstacleTypeByPositionType(positionType) == ObstacleType.Obstacle;
        }

        public IObservable<StageEntity> OnCreateStageAsObservable()
        {
            return OnCreateStage.AsObservable();
        }

        public IObservable<JumpType> OnMoveStageAsObservable()
        {
            return OnMoveStage.AsObservable();
        }
    }
}

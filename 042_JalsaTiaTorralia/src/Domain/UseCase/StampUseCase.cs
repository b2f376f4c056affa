/*
 * Manages the persisted total of stamps and how that total maps onto stage areas. The total lives
 * in a point use case backed by a key-value repository. Stamps are earned in one fixed sequence,
 * so every unlock check, per-area count and sprite lookup compares the total against an area's
 * start index. The same repository also stores the all-clear flag, and area voices come from their
 * own entity list.
 */
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.Point.Domain.UseCase;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase {
    public class StampUseCase : IStampUseCase {

        public class Factory : DefaultUseCaseFactory<StampUseCase> {
            protected override void Initialize(StampUseCase instance) {
                base.Initialize(instance);
                // KeyValueUseCase must be assigned before StampCountUseCase, because the
                // KeyValueRepository property passed on the next lines reads KeyValueUseCase.
                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();
                instance.StampSpriteEntityListRepository = new GenericRepository<StampSpriteEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.StampCountUseCase = new PointUseCase.Factory().Create(instance.KeyValueRepository, Constants.KEY_TO_STAMP_COUNT);
                instance.StampAreaVoiceEntityListRepository = new GenericRepository<StampAreaVoiceEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }

        private IKeyValueRepository KeyValueRepository => KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_REPOSITORY);

        private IKeyValueUseCase KeyValueUseCase { get; set; }
        private IGenericRepository<StampSpriteEntityList> StampSpriteEntityListRepository { get; set; }
        private IGenericRepository<StampAreaVoiceEntityList> StampAreaVoiceEntityListRepository { get; set; }

        private IPointUseCase StampCountUseCase { get; set; }

        //スタンプ総数
        public int TotalStampCount {
            get {
                return StampCountUseCase.Point;
            }
            set {
                UpdateTotalStampCount(value);
            }
        }

        //初期化
        private void Initialize() {
            // Loads the stored values so that TotalStampCount and the all-clear flag reflect saved
            // progress.
            KeyValueRepository.Load();
            StampCountUseCase.Load();
        }

        //スタンプのシーケンシャル取得開始位置を計算
        private int GetStampStartIndex(int stage, GameLevel gameLevel, int difficultyLevel) {
            // Stamps form one sequence: each stage takes STAGE_STAMP_COUNT stamps, each game level
            // takes AREA_GAME_COUNT areas, and each area takes AREA_STAMP_COUNT stamps. If those
            // were 12, 2 and 3, then stage 1, game level 1, difficulty 1 would start at 12 + 6 + 3
            // = 21.
            return stage * Constants.STAGE_STAMP_COUNT + (int)gameLevel * Constants.AREA_GAME_COUNT * Constants.AREA_STAMP_COUNT + difficultyLevel * Constants.AREA_STAMP_COUNT;
        }

        //スタンプ絵柄の取得
        public Sprite GetStampSprite(int stage, GameLevel gameLevel, int difficultyLevel, int index) {
            var stampAreaIndex = GetStampStartIndex(stage, gameLevel, difficultyLevel) + index;

            // ElementAt throws when the computed index passes the end of the sprite list.
            return StampSpriteEntityListRepository.GetEntity().List.ElementAt(stampAreaIndex).Sprite;
        }

        //押したスタンプ数
        public int GetStampCount(int stage, GameLevel gameLevel, int difficultyLevel) {
            // Counts the stamps past the area's start, clamped to 0..AREA_STAMP_COUNT. With start
            // 21 and three stamps per area, totals of 23, 30 and 10 give 2, 3 and 0.
            var stampCount = StampCountUseCase.Point - GetStampStartIndex(stage, gameLevel, difficultyLevel);
            if(stampCount > Constants.AREA_STAMP_COUNT) {
                return Constants.AREA_STAMP_COUNT;
            }
            return stampCount < 0 ? 0 : stampCount;
        }

        //アンロックされているか
        public bool IsUnlocked(int stage, GameLevel gameLevel, int difficultyLevel) {
            //最初のゲームは必ず開放されている
            if(stage == 0 && gameLevel == GameLevel.Easy && difficultyLevel == 0) {
                return true;
            }

            // An area opens once the total reaches its start index, that is, once every earlier
            // area in the sequence is full.
            return (StampCountUseCase.Point - GetStampStartIndex(stage, gameLevel, difficultyLevel)) >= 0;
        }

        //最後の解放直前か
        public bool IsLastUnlocked(int stage, GameLevel gameLevel, int difficultyLevel) {
            // True exactly at the start index: the area has just opened and holds no stamps yet.
            return (StampCountUseCase.Point - GetStampStartIndex(stage, gameLevel, difficultyLevel)) == 0;
        }

        //ゲームレベルと記録別のエリアVoice
        public AudioClip GetStampAreaVoice(GameLevel gameLevel, int difficultyLevel) {
            var stampAreaVoiceEntity = StampAreaVoiceEntityListRepository.GetEntity().List
                .First(entity => entity.GameLevel == gameLevel && entity.DifficultyLevel == difficultyLevel);

            return stampAreaVoiceEntity.Voice;
        }

        //スタンプ総数の更新（制限付き）
        private void UpdateTotalStampCount(int value) {
            //最小値と最大値を設定
            if(value < 0) {
                // Clamping keeps the saved total within 0..TOTAL_STAMP_COUNT, so setting -5 stores
                // 0.
                StampCountUseCase.Point = 0;
            } else if(value > Constants.TOTAL_STAMP_COUNT) {
                StampCountUseCase.Point = Constants.TOTAL_STAMP_COUNT;
            } else {
                StampCountUseCase.Point = value;
            }

            // Saves on every set, so each change persists immediately.
            StampCountUseCase.Save();
        }

        //スタンプ総数の更新（オブザーバブル）
        public System.IObservable<int> TotalStampCountAsObservable() {
            return StampCountUseCase.PointAsObservable;
        }

        //クリア済マークを記憶
        public void MarkAllClear() {
            var entity = new ClearEntity() {
                All = true
            };

            KeyValueRepository.SetEntity(Constants.KEY_TO_CLEAR_ALL, entity);
            KeyValueRepository.Save();
        }

        //オールクリアと言えるか
        public bool IsAllClear() {
            //スタンプを埋めきってCLEARをしているか
            var entity = KeyValueRepository.GetEntity<ClearEntity>(Constants.KEY_TO_CLEAR_ALL);
            // Needs both the stored flag and a full stamp total. A null entity means no flag has
            // been saved, which reads as not cleared.
            return entity != null && entity.All && TotalStampCount == Constants.TOTAL_STAMP_COUNT;
        }

        //オールクリア済マークをリセット
        public void ResetAllClear() {
            var entity = new ClearEntity() {
                All = false
            };

            KeyValueRepository.SetEntity(Constants.KEY_TO_CLEAR_ALL, entity);
            KeyValueRepository.Save();
        }
    }
}

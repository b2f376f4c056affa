/*
 * Answers stage questions for the selection screens: whether a stage is unlocked by the collected
 * stamp count, and which sprites, colours and preselected answer count belong to the current
 * stage. The caller must set CurrentStage first, because every getter reads the stage entity list
 * through GetStageEntity using it.
 */
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Torralia.Data.Entity;
using UnityEngine;
using JalsaTia.Torralia.Application;

namespace JalsaTia.Torralia.Domain.UseCase {
    public class StageUseCase : IStageUseCase {

        public class Factory : DefaultUseCaseFactory<StageUseCase> {
            protected override void Initialize(StageUseCase instance) {
                base.Initialize(instance);
                instance.StageEntityListRepository = new GenericRepository<StageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }

        /// <summary>
        /// Set from outside; GetStageEntity matches this value against each entry's Stage.
        /// </summary>
        public int CurrentStage { get; set; }

        private IGenericRepository<StageEntityList> StageEntityListRepository { get; set; }

        //初期化
        private void Initialize() {
        }

        //アンロックされているか
        public bool IsStageUnlocked(int stage, int stampCount) {
            //最初のステージは必ず開放されている
            if(stage == 0) {
                return true;
            }

            // Each stage needs STAGE_STAMP_COUNT more stamps than the one before it. Stage 2 opens
            // at twice STAGE_STAMP_COUNT stamps, and any higher count keeps it open.
            return stampCount >= Constants.STAGE_STAMP_COUNT * stage;
        }

        //最後の解放直前か
        public bool IsStageLastUnlocked(int stage, int stampCount) {
            // True only at the exact threshold, the moment a stage has just opened. There is no
            // stage-0 special case here, so stage 0 counts only when stampCount is 0.
            return stampCount == Constants.STAGE_STAMP_COUNT * stage;
        }

        private StageEntity GetStageEntity() {
            // Searches the list on every call, and First throws if no entry has Stage equal to
            // CurrentStage.
            return StageEntityListRepository.GetEntity().List
                .First(entity => entity.Stage == CurrentStage);
        }
        

        //解答数の取得
        public int GetPreselectedAnswerCount() {
            return GetStageEntity().PreselectedCount;
        }
        

        //ステージごとのタイトル画像の取得
        public Sprite GetMenuTitleSprite() {
            return GetStageEntity().MenuTitle;
        }

        //ステージ獲得画面のタイトル画像の取得
        public Sprite GetStampTitleSprite() {
            return GetStageEntity().StampTitle;
        }

        //ステージ獲得画面のステージセレクト背景画像の取得
        public Sprite GetStampBackgroundSprite() {
            return GetStageEntity().StampBackground;
        }

        //ステージ獲得画面のステージセレクト会話ウインドウ画像の取得
        public Sprite GetStampListDialogSprite() {
            return GetStageEntity().StampListDialog;
        }

        //モーダルでのスタンプスプライトの取得
        public Sprite GetButtonStampSprite() {
            return GetStageEntity().Stamp;
        }

        //ステージセレクトでのカーテンの袖スプライトの取得
        public Sprite GetCurtainSideSprite() {
            return GetStageEntity().CurtainSide;
        }

        //ステージセレクトでのカーテンの後ろカラーの取得
        public Color GetCurtainBackColor() {
            return GetStageEntity().CurtainBack;
        }

        //ステージセレクトでのカーテンの後ろひだカラーの取得
        public Color GetCurtainBackPleatColor() {
            return GetStageEntity().CurtainBackPleat;
        }

        //ステージセレクトでのカーテンのトップカラーの取得
        public Color GetCurtainTopColor(int index) {
            // The index must lie within the current entry's CurtainTop collection.
            return GetStageEntity().CurtainTop[index];
        }
    }
}

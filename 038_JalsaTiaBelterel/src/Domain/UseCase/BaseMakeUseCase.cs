/*
 * Answers base-make queries for the chosen avatar and exposes the base-make step as a state
 * stream. The avatar type stored by SetAvatarType selects a BaseMakeEntityList child, and that
 * child's BbCreamType then selects a BBCreamEntityList child, so both lookups rely on
 * SetAvatarType having run first. The state model and both repositories are assigned only by the
 * nested Factory, so an instance built any other way has null members.
 */
using System;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Model;
using CAFU.Generics.Domain.Repository;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using UnityEngine;


/// <summary>
/// ベースメイクのユースケースクラス
/// </summary>
namespace JalsaTia.Belterel.Domain.UseCase {
    public class BaseMakeUseCase : IBaseMakeUseCase {

        // ベースメイクのステータスモデル
        private IGenericStateModel<BaseMakeStatusType> CurrentBaseMakeStatusType { get; set; }

        // アバター情報レポジトリクラス
        private IGenericRepository<BaseMakeEntityList> BaseMakeEntityListRepository { get; set; }

        // BBクリーム情報レポジトリクラス
        private IGenericRepository<BBCreamEntityList> BBCreamEntityListRepository { get; set; }

        /// <summary>
        /// Holds the enum's default value until SetAvatarType is called, and every lookup below
        /// keys on it.
        /// </summary>
        private AvatarType CurrentAvatarType { get; set; }

        public void SetAvatarType(AvatarType avatarType)
        {
            CurrentAvatarType = avatarType;
        }

        /// <summary>
        /// 次のステップへ進め
        /// 
        /// 変更が有った場合、OnChangeBaseMakeStatusTypeAsObservableが発火する
        /// </summary>
        public void NextBaseMakeStatusType() {
            CurrentBaseMakeStatusType.Next();
        }

        /// <summary>
        /// BBクリームの選択画像取得
        /// </summary>
        public Sprite GetApplyItemImageForBBCream() {
           // Two-step lookup: the BBCreamType returned by GetBBCreamType is the key into the BB
           // cream list, and that entry's value is the sprite.
           return BBCreamEntityListRepository.
                GetEntity().
                GetChildEntity(GetBBCreamType()).
                Value;
        }

        /// <summary>
        /// BBCreamTypeを取得
        /// 現在のAvatarTypeから求める
        /// </summary>
        public BBCreamType GetBBCreamType() {
            return BaseMakeEntityListRepository.
                GetEntity().
                GetChildEntity(CurrentAvatarType).
                Value.
                BbCreamType;
        }

        /// <summary>
        /// ベースメイク段階を監視
        /// </summary>
        /// <returns>ベースメイクの段階</returns>
        public IObservable<BaseMakeStatusType> OnChangeBaseMakeStatusTypeAsObservable() {
            return CurrentBaseMakeStatusType.OnChangeAsObservable();
        }

        /// <summary>
        /// Runs last in the Factory, after the state model and both repositories are assigned.
        /// </summary>
        private void Initialize() {
        }

        public class Factory : DefaultUseCaseFactory<BaseMakeUseCase> {

            protected override void Initialize(BaseMakeUseCase instance) {
                // The base initialization runs first, and then this instance's own dependencies
                // are assigned.
                base.Initialize(instance);
                // The step model starts at ShowSkinLotion before any NextBaseMakeStatusType call.
                instance.CurrentBaseMakeStatusType = new GenericStateModel<BaseMakeStatusType>(BaseMakeStatusType.ShowSkinLotion);
                instance.BaseMakeEntityListRepository = new GenericRepository<BaseMakeEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.BBCreamEntityListRepository = new GenericRepository<BBCreamEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }
    }
}

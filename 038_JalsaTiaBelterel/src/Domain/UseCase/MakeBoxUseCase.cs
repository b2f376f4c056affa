/*
 * Builds the list of make-box models shown for one make category. The public selector dispatches
 * on the category to one of five private pairs of methods. Each pair reads the whole entity list
 * from its own generic repository, converts every entry to the shared MakeBoxEntity type, and then
 * passes each one through the single shared translator to get an IMakeBoxModel. The repositories
 * and translator are set only by the nested Factory, so an instance has to be made through it
 * before any call. The class keeps no cache, so each call reads the repository again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity.Cosmetics;
using JalsaTia.Belterel.Data.Entity.MakeBox;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Domain.Translator;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public class MakeBoxUseCase : IMakeBoxUseCase
    {
        /*****************************
         * プロパティ
         *****************************/

        #region プロパティ

        private IGenericRepository<MakeBoxCheeksEntityList> MakeBoxCheeksEntityList { get; set; }

        private IGenericRepository<MakeBoxEyeblowsEntityList> MakeBoxEyeblowsEntityListRepository { get; set; }

        private IGenericRepository<MakeBoxEyesEntityList> MakeBoxEyesEntityListRepository { get; set; }

        private IGenericRepository<MakeBoxLipsEntityList> MakeBoxLipsEntityListRepository { get; set; }

        private IGenericRepository<MakeBoxStickersEntityList> MakeBoxStickersEntityListRepository { get; set; }

        /// <summary>
        /// One translator serves all five categories, because every category's entities are first
        /// converted to MakeBoxEntity.
        /// </summary>
        private IMakeBoxModelTranslator MakeBoxModelTranslator { get; set; }

        #endregion
        /*****************************
         * 公開メソッド
         *****************************/

        #region 公開メソッド

        public List<IMakeBoxModel> GetMakeBoxModelList(MakeType makeType)
        {
            // A new list is built on each call, and an empty repository list gives an empty list
            // back.
            switch (makeType)
            {
                case MakeType.Cheeks:
                    return GetCheeksModelList();
                case MakeType.Eyeblows:
                    return GetEyeblowsModelList();
                case MakeType.Eyes:
                    return GetEyesModelList();
                case MakeType.Lips:
                    return GetLipsModelList();
                case MakeType.Stickers:
                    return GetStickersModelList();
                // Any value outside the five handled members, such as an integer cast to MakeType,
                // throws here instead of returning an empty list.
                default:
                    throw new NotImplementedException();
            }
        }

        #endregion
        /*****************************
         * 非公開メソッド
         *****************************/

        #region 非公開メソッド

        private List<IMakeBoxModel> GetCheeksModelList()
        {
            // Every category follows this two-step shape. The entity step yields base-typed
            // entities, and this step maps each one through the translator in the same order, so
            // the model at index i comes from the entity at index i.
            return GetCheeksEntityList().Select((MakeBoxEntity makeBoxEntity) =>
            {
                return MakeBoxModelTranslator.Translate(makeBoxEntity);
            }).ToList();
        }

        private IList<MakeBoxEntity> GetCheeksEntityList()
        {
            // GetEntity() fetches the container that holds all cheek entries. The explicit cast
            // turns each category-specific entity into MakeBoxEntity so that one translator method
            // handles every category.
            return MakeBoxCheeksEntityList.GetEntity().List.Select((MakeBoxCheeksEntity entity) =>
            {
                return (MakeBoxEntity)entity;
            }).ToList();
        }

        private List<IMakeBoxModel> GetEyeblowsModelList()
        {
            return GetEyeblowsEntityList().Select((MakeBoxEntity makeBoxEntity) =>
            {
                return MakeBoxModelTranslator.Translate(makeBoxEntity);
            }).ToList();
        }

        private IList<MakeBoxEntity> GetEyeblowsEntityList()
        {
            // This is the same conversion as for cheeks, read from the eyebrow repository. The
            // explicitly typed lambda parameter has to match the element type of this list.
            return MakeBoxEyeblowsEntityListRepository.GetEntity().List.Select((MakeBoxEyeblowsEntity entity) =>
            {
                return (MakeBoxEntity)entity;
            }).ToList();
        }

        private List<IMakeBoxModel> GetEyesModelList()
        {
            return GetEyesEntityList().Select((MakeBoxEntity makeBoxEntity) =>
            {
                return MakeBoxModelTranslator.Translate(makeBoxEntity);
            }).ToList();
        }

        private IList<MakeBoxEntity> GetEyesEntityList()
        {
            return MakeBoxEyesEntityListRepository.GetEntity().List.Select((MakeBoxEyesEntity entity) =>
            {
                return (MakeBoxEntity)entity;
            }).ToList();
        }

        private List<IMakeBoxModel> GetLipsModelList()
        {
            return GetLipsEntityList().Select((MakeBoxEntity makeBoxEntity) =>
            {
                return MakeBoxModelTranslator.Translate(makeBoxEntity);
            }).ToList();
        }

        private IList<MakeBoxEntity> GetLipsEntityList()
        {
            return MakeBoxLipsEntityListRepository.GetEntity().List.Select((MakeBoxLipsEntity entity) =>
            {
                return (MakeBoxEntity)entity;
            }).ToList();
        }

        private List<IMakeBoxModel> GetStickersModelList()
        {
            return GetStickersEntityList().Select((MakeBoxEntity makeBoxEntity) =>
            {
                return MakeBoxModelTranslator.Translate(makeBoxEntity);
            }).ToList();
        }

        private IList<MakeBoxEntity> GetStickersEntityList()
        {
            return MakeBoxStickersEntityListRepository.GetEntity().List.Select((MakeBoxStickersEntity entity) =>
            {
                return (MakeBoxEntity)entity;
            }).ToList();
        }

        /// <summary>
        /// Factory runs this hook last, after every dependency is assigned. It has an empty body.
        /// </summary>
        private void Initialize()
        {
        }

        #endregion
        /*****************************
         * 公開クラス
         *****************************/

        #region 公開クラス

        public class Factory : DefaultUseCaseFactory<MakeBoxUseCase>
        {
            /// <summary>
            /// Wires each dependency onto the new instance: five repositories, each built with the
            /// container data store's default resolver, and then the translator. The instance's own
            /// Initialize runs last, so it runs with all of them set.
            /// </summary>
            protected override void Initialize(MakeBoxUseCase instance)
            {
                base.Initialize(instance);
                instance.MakeBoxCheeksEntityList = (new GenericRepository<MakeBoxCheeksEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                instance.MakeBoxEyeblowsEntityListRepository = (new GenericRepository<MakeBoxEyeblowsEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                instance.MakeBoxEyesEntityListRepository = (new GenericRepository<MakeBoxEyesEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                instance.MakeBoxLipsEntityListRepository = (new GenericRepository<MakeBoxLipsEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                instance.MakeBoxStickersEntityListRepository = (new GenericRepository<MakeBoxStickersEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                instance.MakeBoxModelTranslator = new DefaultTranslatorFactory<MakeBoxModelTranslator>().Create();
                instance.Initialize();
            }
        }

        #endregion
    }
}

/*
 * Picks a random quiz subject from item data. The factory loads the ZiplocItemTypeEntity list
 * through the repository and translates it into an item model list that is queried per
 * ZiplocItemType. It then creates the subject model. InitializeSubject draws a random type and a
 * random item of that type, and stores the type and the item's Id in the subject model for the
 * getters to read back. So InitializeSubject must run after the factory's Create and before any
 * getter.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using static CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.UseCase
{
    /// <summary>
    ///     Usecase of ZiplocItem.
    /// </summary>
    public class ZiplocItemUseCase : IUseCase
    {
        #region Properties

        /// <summary>
        ///     IGenericRepository's instance.
        /// </summary>
        private IGenericRepository<ZiplocItemTypeEntityList> ZiplocItemListRepository { get; set; }

        /// <summary>
        ///     Translator's instance.
        /// </summary>
        private ZiplocItemListTranslator ZiplocItemListTranslator { get; set; }
        /// <summary>
        /// Filled only by Initialize. Both InitializeSubject and the getters read it, and
        /// ClearZiplocItemModelList empties it for all of them.
        /// </summary>
        private IZiplocItemModelList ZiplocItemModelList { get; set; }
        private ZiplocSubjectModel ZiplocSubjectModel { get; set; }

        #endregion

        #region Initialize

        /// <summary>
        ///     Load entity, translate to the model.
        /// </summary>
        public void Initialize()
        {
            // The factory creates the repository and the translator before it calls this method.
            var entities = ZiplocItemListRepository.GetEntity();
            ZiplocItemModelList = ZiplocItemListTranslator.Translate(entities);
        }

        public void InitializeSubject()
        {
            // Random.Range with int arguments excludes the upper bound, so N enum names give an
            // index from 0 to N-1.
            var type = Random.Range(0, System.Enum.GetNames(typeof(ZiplocItemType)).Length);
            // The index is converted by numeric value, so this relies on the enum's values running
            // 0..N-1; for example, with 3 names, index 2 becomes the member whose value is 2.
            ZiplocSubjectModel.ItemType = (ZiplocItemType)System.Enum.ToObject(typeof(ZiplocItemType), type);
            // The same exclusive bound applies over the chosen type's items: with 4 items the
            // position is 0 to 3. The type must hold at least one item for the lookup below.
            var correctId = Random.Range(0, ZiplocItemModelList.GetZiplocModel(ZiplocSubjectModel.ItemType).Count);
            ZiplocSubjectModel.CorrectId = ZiplocItemModelList.GetZiplocModel(ZiplocSubjectModel.ItemType)[correctId].Id;
        }

        public IList<IZiplocItemModel> GetZiplocItemModels()
        {
            return ZiplocItemModelList.GetZiplocModel(ZiplocSubjectModel.ItemType);
        }

        public int GetCorrectId()
        {
            return ZiplocSubjectModel.CorrectId;
        }

        public Sprite GetCorrectItemSprite()
        {
            return GetZiplocItemModels()[GetCorrectId()].Sprite;
        }

        public void ClearZiplocItemModelList()
        {
            ZiplocItemModelList.Clear();
        }

        #endregion

        #region IUseCaseFactory

        /// <summary>
        ///     IUseCaseFactory's default implementation of ZiplocItemUseCase.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<ZiplocItemUseCase>
        {
            #region Initialize

            /// <summary>
            ///     Initialize to the instance.
            /// </summary>
            /// <param name="instance">Instance.</param>
            protected override void Initialize(ZiplocItemUseCase instance)
            {
                // Initialize base.
                base.Initialize(instance);

                // Create GenericRepository.
                instance.ZiplocItemListRepository =
                    new GenericRepository<ZiplocItemTypeEntityList, DefaultResolver>.Factory().Create();

                instance.ZiplocItemListTranslator = new DefaultTranslatorFactory<ZiplocItemListTranslator>().Create();
                instance.ZiplocSubjectModel = new ZiplocSubjectModel.Factory().Create();

                // Initialize process.
                instance.Initialize();
            }

            #endregion
        }

        #endregion
    }
}

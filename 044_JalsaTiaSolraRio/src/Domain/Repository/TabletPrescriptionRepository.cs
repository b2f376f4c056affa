/*
 * Chooses an ordered set of distinct tablet types, as many as the entity's DrugCount, for a tablet
 * prescription. Rewind drops None from the master list, copies it, and draws count types without
 * replacement into TabletTypes. The Factory assigns the master list and the entity repository
 * before calling Initialize. Initialize runs Rewind at once, so TabletTypes is filled as soon as
 * the instance exists.
 */
using System;
using UnityEngine;
using System.Linq;
using CAFU.Core.Utility;
using ExtraLinq;
using System.Collections.Generic;
using CAFU.Core.Domain.Repository;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Repository
{
    /// <summary>
    /// 錠剤の治療のリポジトリです。
    /// </summary>
    public class TabletPrescriptionRepository : ISingletonRepository
    {
        public TabletPrescriptionRepository()
        {
        }

        List<TabletType> TabletTypeList { get; set; }
        /// <summary>
        /// The current draw, indexed from 0 to DrugCount - 1 by GetTabletType.
        /// </summary>
        List<TabletType> TabletTypes { get; set; }

        IGenericRepository<TabletPrescriptionEntity> TabletPrescriptionEntityRepository { get; set; }

        /// <summary>
        /// 使用する錠剤の数を返します。
        /// </summary>
        public int DrugCount
        {
            // Read from the entity on every access rather than cached.
            get { return TabletPrescriptionEntityRepository.GetEntity().DrugCount; }
        }

        /// <summary>
        /// 錠剤の種類を返します。
        /// </summary>
        /// <returns>錠剤の種類</returns>
        /// <param name="index">錠剤の順番の番号</param>
        public TabletType GetTabletType(int index)
        {
            // An index outside the current draw throws ArgumentOutOfRangeException from the List
            // indexer.
            return TabletTypes[index];
        }

        /// <summary>
        /// ランダムに生成します。
        /// </summary>
        public void Rewind()
        {
            // Removes None from the master list itself on the first Rewind; later calls find
            // nothing to remove and leave the list unchanged.
            TabletTypeList.Remove(TabletType.None);
            var types = new List<TabletType>(TabletTypeList);
            var count = TabletPrescriptionEntityRepository.GetEntity().DrugCount;
            TabletTypes = new List<TabletType>();
            // Every pick is removed from the working copy, so the result has no duplicates. This
            // requires DrugCount to be no larger than the number of non-None tablet types.
            for (var i = 0; i < count; i++)
            {
                var type = types.Random();
                TabletTypes.Add(type);
                types.Remove(type);
            }
        }

        void Initialize()
        {
            Rewind();
        }


        /// <summary>
        /// TabletPrescriptionRepositoryのファクトリです。
        /// </summary>
        public class Factory : DefaultRepositoryFactory<TabletPrescriptionRepository>
        {
            protected override void Initialize(TabletPrescriptionRepository instance)
            {
                base.Initialize(instance);
                // Must be set before instance.Initialize, because Initialize calls Rewind, which
                // reads both this list and the repository.
                instance.TabletTypeList = (Enum.GetValues(typeof(TabletType)) as TabletType[]).ToList();
                instance.TabletPrescriptionEntityRepository = new GenericRepository<TabletPrescriptionEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }
    }
}

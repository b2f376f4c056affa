/*
 * Draws a dosage form and a dosage at random on every Rewind. Dosage forms are taken without
 * replacement from a working pool that is refilled from the full list once it is empty, so every
 * form is shown once before any form repeats. The dosage is drawn independently, with replacement.
 * Initialize, run by the Factory, fills the lists from all members of each enum.
 */
using System;
using System.Linq;
using ExtraLinq;
using CAFU.Core.Utility;
using System.Collections.Generic;
using CAFU.Core.Domain.Repository;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Repository
{
    /// <summary>
    /// 処方箋のリポジトリです。
    /// </summary>
    public class PrescriptionRepository : ISingletonRepository
    {
        public PrescriptionRepository()
        {
        }

        /// <summary>
        /// Holds the enum default until the first Rewind.
        /// </summary>
        DosageFormType dosageFormType { get; set; }
        public DosageFormType DosageFormType
        {
            get { return dosageFormType; }
        }

        List<DosageFormType> DosageFormTypeList { get; set; }
        List<DosageFormType> LeftDosageFormTypeList { get; set; }

        DosageType dosageType { get; set; }
        public DosageType DosageType
        {
            get { return dosageType; }
        }

        List<DosageType> DosageTypeList { get; set; }

        /// <summary>
        /// ランダムに生成します。
        /// </summary>
        public void Rewind()
        {
            // Refill the pool only when it is exhausted. For example, with forms A, B and C, three
            // Rewinds return each one once in random order, and the fourth Rewind starts a new
            // round.
            if (LeftDosageFormTypeList.Count == 0)
            {
                LeftDosageFormTypeList = new List<DosageFormType>(DosageFormTypeList);
            }
            dosageFormType = LeftDosageFormTypeList.Random();
            // Removes the drawn form from the pool so it cannot be drawn again in this round.
            LeftDosageFormTypeList.Remove(dosageFormType);
            dosageType = DosageTypeList.Random();
        }

        void Initialize()
        {
            DosageFormTypeList = (Enum.GetValues(typeof(DosageFormType)) as DosageFormType[]).ToList();
            DosageTypeList = (Enum.GetValues(typeof(DosageType)) as DosageType[]).ToList();
            // A copy, so removals during Rewind never shrink the master list.
            LeftDosageFormTypeList = new List<DosageFormType>(DosageFormTypeList);
        }


        /// <summary>
        /// PrescriptionRepositoryのファクトリです。
        /// </summary>
        public class Factory : DefaultRepositoryFactory<PrescriptionRepository>
        {
            protected override void Initialize(PrescriptionRepository instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }
    }
}

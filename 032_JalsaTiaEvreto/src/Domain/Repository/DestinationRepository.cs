/*
 * Picks a random correct destination and a random incorrect one from the DestinationType enum
 * values. The Factory runs Initialize right after creating the repository, so a new instance
 * already holds a pair before anyone reads it. Each Rewind rebuilds the list from the enum and
 * draws a fresh pair, regardless of what earlier rounds drew.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Utility;
using ExtraLinq;
using JalsaTia.Evreto.Application.Enumerate;

namespace JalsaTia.Evreto.Domain.Repository
{
    public class DestinationRepository : IDestinationRepository
    {
        //===================================================
        // 割り当てられた答えの行き先
        //---------------------------------------------------
        public DestinationType DestinationType { get; set; }

        //===================================================
        // 割り当てられた答えのグループから間違った行き先
        //---------------------------------------------------
        public DestinationType IncorrectDestinationType { get; set; }

        //===================================================
        // 行き先リスト
        //---------------------------------------------------
        private List<DestinationType> DestinationTypeList
        {
            get;
            set;
        }

        //===================================================
        // 答え以外の残りの行き先
        //---------------------------------------------------
        private List<DestinationType> LeftDestinationTypeList
        {
            get;
            set;
        }

        //===================================================
        // Reset
        //---------------------------------------------------
        public void Rewind()
        {
            this.Initialize();
        }

        //===================================================
        // Init
        //---------------------------------------------------
        private void Initialize()
        {
            // Rebuilt from the enum on every call, so values removed in a previous round come
            // back.
            DestinationTypeList = Enum.GetValues(typeof(DestinationType)).Cast<DestinationType>().ToList();
            this.DestinationType = DestinationTypeList.Random();

            // This assigns the same list object, not a copy, so the Remove below also shrinks
            // DestinationTypeList.
            this.LeftDestinationTypeList = DestinationTypeList;
            // Taking the answer out first keeps it out of the incorrect draw. With three enum
            // values, one becomes DestinationType and IncorrectDestinationType is drawn from the
            // remaining two.
            this.LeftDestinationTypeList.Remove(this.DestinationType);
            this.IncorrectDestinationType = this.LeftDestinationTypeList.Random();
        }

        //===================================================
        // DefaultRepositoryFactryの継承
        //---------------------------------------------------
        public class Factory : DefaultRepositoryFactory<DestinationRepository>
        {
            //===================================================
            // 初期化
            //---------------------------------------------------
            protected override void Initialize(DestinationRepository instance)
            {
                base.Initialize(instance);
                // Runs after the base setup so the first answer and incorrect pair exist before
                // any Rewind call.
                instance.Initialize();
            }
        }
    }
}

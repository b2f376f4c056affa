/*
 * Picks a HelpingType at random from every value of that enum, which the Factory collects into a
 * list once per repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Repository;
using ExtraLinq;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Repository
{
    public class OrderRepository : IRepository
    {
        public class Factory : DefaultRepositoryFactory<OrderRepository>
        {
            protected override void Initialize(OrderRepository instance)
            {
                base.Initialize(instance);

                // Reading the enum values once here saves a reflection call on each random pick.
                instance.HelpingTypeList = Enum.GetValues(typeof(HelpingType)).Cast<HelpingType>().ToList();
            }
        }

        List<HelpingType> HelpingTypeList { get; set; }

        /// <summary>
        /// Uses ExtraLinq's Random extension on the cached list; the list is only filled in by the
        /// Factory.
        /// </summary>
        public HelpingType GetHelpingTypeRandomly() => HelpingTypeList.Random();
    }
}

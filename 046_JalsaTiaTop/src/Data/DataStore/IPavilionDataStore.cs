/*
 * Declares a data store that loads and saves the whole pavilion list as one IPavilionsEntity
 * through UniRx observables.
 */
using System;
using CAFU.Core.Data.DataStore;
using CAFU.Core.Data.Entity;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Data.Entity;
using UniRx;

namespace JalsaTia.Top.Data.DataStore
{
    public interface IPavilionDataStore : IDataStore
    {
        IObservable<IPavilionsEntity> LoadPavilionListAsObservable();

        IObservable<Unit> SavePavilionListAsObservable(IPavilionsEntity pavilionsEntity);

        /// <summary>
        /// Settable list kind, Normal or Pickup, kept on the store next to its load and save calls.
        /// </summary>
        PavilionListType PavilionListType { get; set; }

    }
}

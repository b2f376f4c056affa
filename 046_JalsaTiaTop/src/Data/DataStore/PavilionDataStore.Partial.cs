/*
 * Adds a pavilion list save to both the ScriptableObject and WebAPI stores, and each one throws
 * NotSupportedException. Calling either throws at once, before any observable exists, so an error
 * handler on a subscription never sees it.
 */
using System;
using JalsaTia.Top.Data.Entity;
using UniRx;

namespace JalsaTia.Top.Data.DataStore
{
    public static partial class PavilionDataStore
    {
        public partial class ScriptableObject
        {
            public IObservable<Unit> SavePavilionListAsObservable(IPavilionsEntity pavilionsEntity) => throw new NotSupportedException();
        }

        public partial class WebAPI
        {
            public IObservable<Unit> SavePavilionListAsObservable(IPavilionsEntity pavilionsEntity) => throw new NotSupportedException();
        }
    }
}

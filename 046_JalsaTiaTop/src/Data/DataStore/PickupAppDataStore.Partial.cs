/*
 * Both stores reject saving a pickup app, and the WebAPI store rejects loading one as well. Each
 * method throws NotSupportedException when it is called, not when it is subscribed, so no
 * observable is ever returned.
 */
using System;
using JalsaTia.Top.Data.Entity;
using UniRx;

namespace JalsaTia.Top.Data.DataStore
{
    public static partial class PickupAppDataStore
    {
        public partial class ScriptableObject
        {
            public IObservable<Unit> SaveAsObservable(IPickupAppEntity pickupAppEntity) => throw new NotSupportedException();
        }

        public partial class WebAPI
        {
            public IObservable<IPickupAppEntity> LoadAsObservable() => throw new NotSupportedException();

            public IObservable<Unit> SaveAsObservable(IPickupAppEntity pickupAppEntity) => throw new NotSupportedException();
        }
    }
}

/*
 * Declares a data store that, for any IImageEntity, either loads it as a Texture2D or saves it,
 * each returned as a UniRx observable.
 */
using System;
using UniRx;
using CAFU.Core.Data.DataStore;
using JalsaTia.Top.Data.Entity;

namespace JalsaTia.Top.Data.DataStore
{
    public interface IImageDataStore : IDataStore
    {
        IObservable<UnityEngine.Texture2D> LoadAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity;

        IObservable<Unit> SaveAsObservable<TImageEntity>(TImageEntity imageEntity) where TImageEntity : IImageEntity;
    }
}

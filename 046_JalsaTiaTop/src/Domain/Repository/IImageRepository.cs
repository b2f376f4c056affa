/*
 * A repository contract for images described by IImageEntity. Loading returns a Texture2D stream
 * and saving returns a Unit stream.
 */
namespace JalsaTia.Top.Domain.Repository
{
    using System;

    using UniRx;

    using UnityEngine;

    using JalsaTia.Top.Data.Entity;

    using CAFU.Core.Domain.Repository;

    public interface IImageRepository : IRepository
    {
        /// <summary>
        /// The type parameter is constrained to IImageEntity, so any implementing entity type can
        /// be passed.
        /// </summary>
        IObservable<Texture2D> LoadAsObservable<TImageEntity>(TImageEntity imageEntity)
            where TImageEntity : IImageEntity;

        IObservable<Unit> SaveAsObservable<TImageEntity>(TImageEntity imageEntity)
            where TImageEntity : IImageEntity;
    }
}

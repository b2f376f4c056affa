/*
 * Keeps an integer score in memory as a reactive value and stores it as a PointEntity under a key
 * in a key-value repository. Load reads the stored value into Point. Save writes Point back and
 * persists the whole file. Reset and the setter change only memory until Save is called.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using UniRx;

namespace CAFU.Point.Domain.UseCase
{
    public interface IPointUseCase : IUseCase
    {
        int Point { get; set; }

        IObservable<int> PointAsObservable { get; }

        void Load();

        void Save();

        void Reset();
    }

    /// <summary>A score kept under Key in the key-value file at the save path.</summary>
    public class PointUseCase : IPointUseCase
    {
        [Serializable]
        public class PointEntity
        {
            public int Point;
        }

        /// <summary>
        /// PointAsObservable and the Point property both read and write this value.
        /// </summary>
        private readonly ReactiveProperty<int> point = new ReactiveProperty<int>();

        private IKeyValueRepository Repository { get; set; }

        private string Key { get; set; }

        public int Point
        {
            get => point.Value;
            set => point.Value = value;
        }

        public IObservable<int> PointAsObservable => point;

        public void Load()
        {
            // The file is reloaded first so that a value saved elsewhere is picked up; an entity
            // is obtained for the key when none is stored.
            Repository.Load();
            Point = Repository.GetOrCreateEntity<PointEntity>(Key).Point;
        }

        /// <summary>Reloads the file first, so the other keys saved there since are kept.</summary>
        public void Save()
        {
            Repository.Load();
            // A new entity holding only the current score replaces whatever was stored under Key.
            Repository.SetEntity(Key, new PointEntity { Point = Point });
            Repository.Save();
        }

        public void Reset()
        {
            // Only the in-memory score is cleared; the stored value stays until Save is called.
            Point = 0;
        }

        public class Factory : DefaultUseCaseFactory<PointUseCase>
        {
            public PointUseCase Create(string savePath, string key)
            {
                // This builds a repository for the path and hands it to the overload below.
                return Create(new DefaultKeyValueRepository.Factory().Create(savePath), key);
            }

            public PointUseCase Create(IKeyValueRepository repository, string key)
            {
                var useCase = Create();
                useCase.Repository = repository;
                useCase.Key = key;
                return useCase;
            }
        }
    }
}

using System;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;

namespace CAFU.Point.Domain.UseCase
{
    public interface IPointUseCase : IUseCase
    {
        int Point { get; set; }

        void Load();

        void Save();
    }

    /// <summary>A score kept in the key-value store file under a key: Load reads it, Save writes it.</summary>
    public class PointUseCase : IPointUseCase
    {
        [Serializable]
        private class PointEntity
        {
            public int point;
        }

        private IKeyValueRepository repository;

        private string key;

        public int Point { get; set; }

        public void Load()
        {
            repository.Load();
            Point = repository.GetOrCreateEntity<PointEntity>(key).point;
        }

        public void Save()
        {
            repository.SetEntity(key, new PointEntity { point = Point });
            repository.Save();
        }

        public class Factory : DefaultUseCaseFactory<PointUseCase>
        {
            public PointUseCase Create(string savePath, string key)
            {
                var useCase = Create();
                useCase.repository = new DefaultKeyValueRepository.Factory().Create(savePath);
                useCase.key = key;
                return useCase;
            }
        }
    }
}

/*
 * Gives a use case access to key-value entities by forwarding loading, saving, reading and writing
 * to a repository. Factory.Create(savePath) builds the repository for that path, and it is the
 * only code here that sets Repository.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;

namespace CAFU.KeyValueStore.Domain.UseCase
{
    public interface IKeyValueUseCase : IUseCase
    {
        void Load();

        void Save();

        T GetEntity<T>(string key);

        void SetEntity<T>(string key, T entity);
    }

    /// <summary>The entities of the key-value file at the save path.</summary>
    public class DefaultKeyValueUseCase : IKeyValueUseCase
    {
        /// <summary>
        /// Each of the four methods below goes straight to this repository.
        /// </summary>
        private IKeyValueRepository Repository { get; set; }

        public void Load() => Repository.Load();

        public void Save() => Repository.Save();

        public T GetEntity<T>(string key) => Repository.GetEntity<T>(key);

        public void SetEntity<T>(string key, T entity) => Repository.SetEntity(key, entity);

        public class Factory : DefaultUseCaseFactory<DefaultKeyValueUseCase>
        {
            public DefaultKeyValueUseCase Create(string savePath)
            {
                var useCase = Create();
                // The path goes only to the repository; the use case never reads it again.
                useCase.Repository = new DefaultKeyValueRepository.Factory().Create(savePath);
                return useCase;
            }
        }
    }
}

/*
 * Hands out one key-value repository per save path and creates each one lazily. The factory's
 * Initialize must create the dictionary before the first lookup.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class KeyValueUseCase : IKeyValueUseCase
    {

        private Dictionary<string, IKeyValueRepository> repositoryDictionary;

        public IKeyValueRepository KeyValueRepository(string savePath)
        {
            // The first request for a path creates its repository, and later requests return that
            // same instance. A null path makes the Dictionary throw ArgumentNullException.
            if (!repositoryDictionary.ContainsKey(savePath))
            {
                repositoryDictionary.Add(savePath, new DefaultKeyValueRepository.Factory().Create(path: savePath));
            }
            return repositoryDictionary[savePath];
        }

        private void Initialize()
        {
            repositoryDictionary = new Dictionary<string, IKeyValueRepository>();
        }
        
        public class Factory : DefaultUseCaseFactory<KeyValueUseCase>
        {
            protected override void Initialize(KeyValueUseCase instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }
    }
}

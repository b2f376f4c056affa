/*
 * Hands out one key-value repository per save path. The first request for a path creates it with
 * DefaultKeyValueRepository's factory, and later requests return that cached instance. The
 * dictionary is created in Initialize, which runs only through Factory.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;

namespace JalsaTia.Life.Domain.UseCase
{
    public class KeyValueUseCase : IKeyValueUseCase
    {
        private Dictionary<string, IKeyValueRepository> repositoryDictionary;

        /// <summary>
        /// Keys are compared as exact, case-sensitive strings, so paths that differ only in case
        /// get separate repositories. A null path throws from the dictionary lookup.
        /// </summary>
        public IKeyValueRepository KeyValueRepository(string savePath)
        {
            if (!repositoryDictionary.ContainsKey(savePath))
            {
                repositoryDictionary.Add(savePath, new DefaultKeyValueRepository.Factory().Create(savePath));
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

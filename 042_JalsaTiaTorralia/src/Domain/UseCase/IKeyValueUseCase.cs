/*
 * Singleton contract that returns a CAFU key-value repository for a given path string.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.Core.Utility;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IKeyValueUseCase : ISingletonUseCase, ISingleton
    {
        IKeyValueRepository KeyValueRepository(string path);
    }
}

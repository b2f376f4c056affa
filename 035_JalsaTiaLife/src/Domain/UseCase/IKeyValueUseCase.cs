/*
 * Singleton use case handing out a key-value repository for a given storage path.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.Repository;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IKeyValueUseCase :
        ISingletonUseCase
    {
        IKeyValueRepository KeyValueRepository(string path);
    }
}

/*
 * Reads one entity type from a container data store chosen by a resolver type.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Core.Domain.Repository;
using CAFU.Generics.Data.DataStore;

namespace CAFU.Generics.Domain.Repository
{
    public interface IGenericRepository<TEntity> : IRepository
    {
        TEntity GetEntity();
    }

    /// <summary>Gives the TEntity held by the container data store that TResolver resolves.</summary>
    public class GenericRepository<TEntity, TResolver> : IGenericRepository<TEntity>
        where TResolver : IDataStoreResolver<GenericEntityContainerDataStore>, new()
    {
        public TEntity GetEntity()
        {
            // A new resolver is made on each call. The default resolver hands back the cached
            // container, so lookups after the first reuse it and the entities it has loaded.
            return new TResolver().Resolve().GetEntity<TEntity>();
        }

        public class Factory : DefaultRepositoryFactory<GenericRepository<TEntity, TResolver>>
        {
        }
    }
}

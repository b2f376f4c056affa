using CAFU.Core.Domain.Repository;
using CAFU.Generics.Data.DataStore;

namespace CAFU.Generics.Domain.Repository
{
    /// <summary>A GenericRepository on the default container data store.</summary>
    public class GenericRepository<TEntity> : GenericRepository<TEntity, GenericEntityContainerDataStore.DefaultResolver>
    {
        public new class Factory : DefaultRepositoryFactory<GenericRepository<TEntity>>
        {
        }
    }
}

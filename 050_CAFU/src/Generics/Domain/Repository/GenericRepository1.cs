using CAFU.Core.Domain.Repository;
using CAFU.Generics.Data.DataStore;

namespace CAFU.Generics.Domain.Repository
{
    /// <summary>A generic repository on the default resolver of the container data store.</summary>
    public class GenericRepository<TEntity> : GenericRepository<TEntity, GenericEntityContainerDataStore.DefaultResolver>
    {
        public new class Factory : DefaultRepositoryFactory<GenericRepository<TEntity>>
        {
        }
    }
}

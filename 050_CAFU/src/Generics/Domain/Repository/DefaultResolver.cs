using CAFU.Generics.Data.DataStore;

namespace CAFU.Generics.Domain.Repository
{
    /// <summary>The container data store's default resolver, by its short name.</summary>
    public class DefaultResolver : GenericEntityContainerDataStore.DefaultResolver
    {
    }
}

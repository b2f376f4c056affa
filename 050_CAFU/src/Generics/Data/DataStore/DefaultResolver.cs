namespace CAFU.Generics.Data.DataStore
{
    /// <summary>The container data store's default resolver, by its short name.</summary>
    public class DefaultResolver : GenericEntityContainerDataStore.DefaultResolver
    {
    }
}

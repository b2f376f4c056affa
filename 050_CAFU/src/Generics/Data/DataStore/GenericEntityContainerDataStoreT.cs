namespace CAFU.Generics.Data.DataStore
{
    /// <summary>The container named by the entity type asked of it; its DefaultResolver gives the default container.</summary>
    public class GenericEntityContainerDataStore<TEntity> : GenericEntityContainerDataStore
    {
    }
}

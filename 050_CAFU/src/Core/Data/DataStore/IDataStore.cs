/*
 * Declares marker interfaces for data stores and singleton data stores. It also declares resolvers
 * that produce a store with or without a parameter.
 */
using CAFU.Core.Utility;

namespace CAFU.Core.Data.DataStore
{
    public interface IDataStore
    {
    }

    public interface ISingletonDataStore : IDataStore, ISingleton
    {
    }

    public interface IDataStoreResolver<TDataStore>
    {
        TDataStore Resolve();
    }

    public interface IDataStoreResolver<TDataStore, TParam>
    {
        TDataStore Resolve(TParam param);
    }

    /// <summary>
    /// Only stores with a parameterless constructor qualify.
    /// </summary>
    public class DefaultDataStoreFactory<TDataStore> : DefaultFactory<TDataStore> where TDataStore : IDataStore, new()
    {
    }
}

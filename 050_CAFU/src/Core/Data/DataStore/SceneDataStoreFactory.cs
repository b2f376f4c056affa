namespace CAFU.Core.Data.DataStore
{
    /// <summary>Gives the data store placed in the loaded scenes instead of making one.</summary>
    public class SceneDataStoreFactory<TDataStore> where TDataStore : UnityEngine.Object, IDataStore
    {
        public TDataStore Create() => UnityEngine.Object.FindObjectOfType<TDataStore>();
    }
}

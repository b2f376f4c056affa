using System;

namespace CAFU.Generics.Data.Entity
{
    /// <summary>A serialized list of key and value pairs.</summary>
    [Serializable]
    public class GenericPairEntityList<TPair> : GenericListEntity<TPair>
    {
    }
}

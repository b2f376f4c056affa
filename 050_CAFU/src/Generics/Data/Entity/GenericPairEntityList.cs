using System;
using System.Linq;

namespace CAFU.Generics.Data.Entity
{
    /// <summary>A serialized list of key and value pairs.</summary>
    [Serializable]
    public class GenericPairEntityList<TPair> : GenericListEntity<TPair>
    {
        /// <summary>The first pair that matches, or default when none does.</summary>
        public TPair GetChildEntity(Func<TPair, bool> predicate) => List.FirstOrDefault(predicate);
    }
}

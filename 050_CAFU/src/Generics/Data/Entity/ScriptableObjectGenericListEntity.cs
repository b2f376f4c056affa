using System.Collections.Generic;
using UnityEngine;

namespace CAFU.Generics.Data.Entity
{
    /// <summary>An asset holding a list of values (clips, sprites ...).</summary>
    public abstract class ScriptableObjectGenericListEntity<T> : ScriptableObjectGenericEntity
    {
        [SerializeField] private List<T> list = new List<T>();

        public List<T> List => list;
    }
}

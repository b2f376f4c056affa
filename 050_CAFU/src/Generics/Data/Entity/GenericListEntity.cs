using System;
using System.Collections.Generic;
using UnityEngine;

namespace CAFU.Generics.Data.Entity
{
    /// <summary>A serialized list, e.g. nested as the value of a pair.</summary>
    [Serializable]
    public class GenericListEntity<T> : GenericEntity
    {
        [SerializeField] private List<T> list = new List<T>();

        public List<T> List { get => list; set => list = value; }
    }
}

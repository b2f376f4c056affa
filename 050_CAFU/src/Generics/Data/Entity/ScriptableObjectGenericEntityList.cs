using System.Collections.Generic;
using UnityEngine;

namespace CAFU.Generics.Data.Entity
{
    /// <summary>A list of entities kept as one asset.</summary>
    public abstract class ScriptableObjectGenericEntityList<TEntity> : ScriptableObjectGenericEntity, IGenericEntityList<TEntity>
    {
        [SerializeField] private List<TEntity> list = new List<TEntity>();

        public List<TEntity> List => list;
    }
}

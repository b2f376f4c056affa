/*
 * An asset list that the flow and map use cases read and translate into models.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CAFU.Generics.Data.Entity
{
    /// <summary>An asset holding a list of entities.</summary>
    public abstract class ScriptableObjectGenericEntityList<TEntity> : ScriptableObjectGenericEntity, IGenericEntityList<TEntity>
    {
        /// <summary>
        /// Initialized so that a newly created asset gives an empty list rather than null.
        /// </summary>
        [SerializeField] private List<TEntity> list = new List<TEntity>();

        public List<TEntity> List => list;
    }
}

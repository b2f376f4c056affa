/*
 * Base entity types: plain serializable entities with an editable value, and ScriptableObject
 * entities kept as assets.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace CAFU.Generics.Data.Entity
{
    public interface IGenericEntity : IEntity
    {
    }

    [Serializable]
    public class GenericEntity : IGenericEntity
    {
    }

    [Serializable]
    public class GenericEntity<T> : GenericEntity
    {
        /// <summary>
        /// Private but serialized by Unity, so it shows and saves in the inspector.
        /// </summary>
        [SerializeField] private T value;

        public T Value
        {
            get => value;
            set => this.value = value;
        }
    }

    /// <summary>An entity kept as an asset, e.g. in the GenericEntityContainerDataStore.</summary>
    public abstract class ScriptableObjectGenericEntity : ScriptableObject, IGenericEntity
    {
    }

    public abstract class ScriptableObjectGenericEntity<T> : ScriptableObjectGenericEntity
    {
        /// <summary>
        /// Set only through the asset in the editor; code can read it but has no setter.
        /// </summary>
        [SerializeField] private T value;

        public T Value => value;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CAFU.Generics.Data.Entity
{
    public interface IGenericKeyEntity<TKey> : IGenericEntity
    {
        TKey Key { get; }
    }

    public interface IGenericPairEntity<TKey, TValue> : IGenericKeyEntity<TKey>
    {
        TValue Value { get; }
    }

    /// <summary>A key and value pair whose serialized types may be concrete forms of TKey and TValue.</summary>
    [Serializable]
    public class GenericPairEntity<TKey, TValue, TSerializedKey, TSerializedValue> : IGenericPairEntity<TKey, TValue>
    {
        [SerializeField] private TSerializedKey key;

        [SerializeField] private TSerializedValue value;

        public TKey Key { get => (TKey)(object)key; set => key = (TSerializedKey)(object)value; }

        public TValue Value { get => (TValue)(object)value; set => this.value = (TSerializedValue)(object)value; }
    }

    [Serializable]
    public class GenericPairEntity<TKey, TValue> : GenericPairEntity<TKey, TValue, TKey, TValue>
    {
    }

    public interface IGenericEntityList<TEntity> : IGenericEntity
    {
        List<TEntity> List { get; }
    }

    /// <summary>An asset holding a list of pairs, looked up by key.</summary>
    public abstract class ScriptableObjectGenericPairEntityList<TPair> : ScriptableObjectGenericEntity, IGenericEntityList<TPair>
    {
        [SerializeField] private List<TPair> list = new List<TPair>();

        public List<TPair> List => list;

        /// <summary>The first pair with this key, or default when none has it.</summary>
        public TPair GetChildEntity<TKey>(TKey key)
        {
            return List.FirstOrDefault(x => x is IGenericKeyEntity<TKey> pair && EqualityComparer<TKey>.Default.Equals(pair.Key, key));
        }

        public TChild GetChildEntity<TChild, TKey>(TKey key) where TChild : TPair
        {
            return (TChild)GetChildEntity(key);
        }
    }
}

/*
 * Keeps JSON strings per key in memory and persists them as one file. Values are serialized with
 * JsonUtility on SetEntity and deserialized on each read. Nothing reaches disk until Save, and
 * Load replaces the memory map with the file's contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CAFU.Core.Domain.Repository;
using UnityEngine;

namespace CAFU.KeyValueStore.Domain.Repository
{
    public interface IKeyValueRepository : IRepository
    {
        void Load();

        void Save();

        T GetEntity<T>(string key);

        T GetOrCreateEntity<T>(string key) where T : class, new();

        void SetEntity<T>(string key, T entity);
    }

    /// <summary>
    /// Entities kept as JSON (JsonUtility) under string keys; Load reads them from the file at Path, Save writes
    /// them there.
    /// </summary>
    public class DefaultKeyValueRepository : IKeyValueRepository
    {
        /// <summary>
        /// JsonUtility cannot serialize a Dictionary, so the map is stored as two lists in which
        /// keys[i] pairs with values[i].
        /// </summary>
        [Serializable]
        private class Store
        {
            public List<string> keys = new List<string>();

            public List<string> values = new List<string>();
        }

        private readonly Dictionary<string, string> map = new Dictionary<string, string>();

        public string Path { get; private set; }

        public void Load()
        {
            // Cleared first, so a missing file leaves an empty map rather than stale entries.
            map.Clear();
            if (!File.Exists(Path))
            {
                return;
            }

            var store = JsonUtility.FromJson<Store>(File.ReadAllText(Path));
            for (var i = 0; i < store.keys.Count; i++)
            {
                // With the indexer, a key repeated in the file keeps its last value.
                map[store.keys[i]] = store.values[i];
            }
        }

        public void Save()
        {
            // A Dictionary enumerates Keys and Values in matching order, so the two lists stay
            // paired.
            var store = new Store { keys = new List<string>(map.Keys), values = new List<string>(map.Values) };
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
            File.WriteAllText(Path, JsonUtility.ToJson(store));
        }

        /// <summary>The entity stored under key, or default when the key is missing.</summary>
        public T GetEntity<T>(string key)
        {
            // Each read builds a new object, so edits to it are kept only after SetEntity.
            return map.TryGetValue(key, out var json) ? JsonUtility.FromJson<T>(json) : default(T);
        }

        public T GetOrCreateEntity<T>(string key) where T : class, new()
        {
            // The fresh instance is not stored; call SetEntity to keep it.
            return GetEntity<T>(key) ?? new T();
        }

        public void SetEntity<T>(string key, T entity)
        {
            // The entity is serialized now, so changes made to it later are not seen until the
            // next SetEntity.
            map[key] = JsonUtility.ToJson(entity);
        }

        public class Factory : DefaultRepositoryFactory<DefaultKeyValueRepository>
        {
            public DefaultKeyValueRepository Create(string path)
            {
                var repository = Create();
                // Path is set only here, so repositories made through the plain Create have no
                // path.
                repository.Path = path;
                return repository;
            }
        }
    }
}

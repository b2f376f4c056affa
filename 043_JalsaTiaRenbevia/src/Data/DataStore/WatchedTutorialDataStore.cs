/*
 * Records for each tutorial whether it has been watched, storing 1 or 0 in PlayerPrefs under a
 * prefixed key. Instances must come from Factory.Create(watchedKey), which stores the key and then
 * calls base.Create. That call runs Initialize, which writes the prefixed key into the new store.
 */
using System;
using CAFU.Core.Data.DataStore;
using JalsaTia.Renbevia.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.DataStore
{
    public class WatchedTutorialDataStore : IWatchedTutorialDataSore
    {
        public class Factory : DefaultDataStoreFactory<WatchedTutorialDataStore>
        {
            private const string WATCHED_KEY_PREFIX = "Renbevia_";

            /// <summary>
            /// Holds only the key from the latest Create(watchedKey) call; each call overwrites it
            /// before building.
            /// </summary>
            private string watchedKey;
            
            /// <summary>
            /// Runs inside base.Create, so it reads the key stored by Create(watchedKey) just
            /// before; "X" becomes "Renbevia_X".
            /// </summary>
            protected override void Initialize(WatchedTutorialDataStore instance)
            {
                base.Initialize(instance);
                instance.WatchedKey = $"{WATCHED_KEY_PREFIX}{watchedKey}";
            }

            public override WatchedTutorialDataStore Create()
            {
                // Blocks building a store with no key; Create(watchedKey) calls base.Create
                // directly, so it never reaches this override.
                throw new System.InvalidOperationException($"Please use {nameof(Factory)}.{nameof(Create)}(watchedKey)");
            }
            
            public WatchedTutorialDataStore Create(string watchedKey)
            {
                this.watchedKey = watchedKey;
                return base.Create();
            }
        }
        private string WatchedKey { get; set; }

        private const Int32 UNWATCHED = 0;
        private const Int32 WATCHED = 1;

        public IWatchedTutorialEntity Load()
        {
            // A missing key reads as UNWATCHED, and any stored value other than 1 also reads as
            // not watched.
            return new WatchedTutorialEntity
            {
                Watched = PlayerPrefs.GetInt(WatchedKey, UNWATCHED) == WATCHED
            };
        }

        public void Save(IWatchedTutorialEntity entity)
        {
            PlayerPrefs.SetInt(WatchedKey, entity.Watched ? WATCHED : UNWATCHED);
        }
    }
}

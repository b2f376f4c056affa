/*
 * Reads and writes a tutorial's watched flag in PlayerPrefs under a key chosen when the store is
 * created. Callers must go through Factory.Create(watchedKey): it parks the key in the factory's
 * own field and then calls the base Create, and Initialize prefixes that field and assigns it to
 * the new instance. The parameterless Create throws.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;
using UnityEngine;

namespace Data.DataStore
{
	public class WatchedTutorialDataStore : IWatchedTutorialDataSore
	{
		public class Factory : DefaultDataStoreFactory<WatchedTutorialDataStore>
		{
			private const string WATCHED_KEY_PREFIX = "Evreto_";

            /// <summary>
            /// Blocked so that no instance can be made without a key.
            /// </summary>
            public override WatchedTutorialDataStore Create()
            {
                throw new System.InvalidOperationException("Please use Factory.Create(watchedKey)");
            }

            /// <summary>
            /// Each call overwrites the parked key, so one factory can be reused for different
            /// tutorials.
            /// </summary>
            public WatchedTutorialDataStore Create(string watchedKey)
            {
                this.watchedKey = watchedKey;
				return base.Create();
            }

            protected override void Initialize(WatchedTutorialDataStore instance)
			{
				base.Initialize(instance);
				// A key of "Cleaning" becomes "Evreto_Cleaning". Passing
				// "WatchedCleaningTutorial" gives the same key CleaningTutorialDataStore uses, and
				// the two stores would then share one flag.
				instance.WatchedKey = WATCHED_KEY_PREFIX + this.watchedKey;
			}

            private string watchedKey;
		}

		const int UNWATCHED = 0;    // 未視聴
		const int WATCHED   = 1;    // 視聴済み

		string WatchedKey { get; set; }

		/// <summary>
		/// A missing key yields 0, so only a stored 1 reads as watched.
		/// </summary>
		public IWatchedTutorialEntity Load()
		{
			return new WatchedTutorialEntity()
			{
				Watched = PlayerPrefs.GetInt(key: WatchedKey, defaultValue: UNWATCHED) == WATCHED
			};
		}

        public void Save(IWatchedTutorialEntity entity)
		{
			PlayerPrefs.SetInt(WatchedKey, entity.Watched ? WATCHED : UNWATCHED);
		}
	}
}

/*
 * Keeps one flag, whether the cleaning tutorial has been watched, in PlayerPrefs as an integer (1
 * for watched, 0 for not). Load turns the stored value into a new entity, and Save writes the
 * entity's flag back.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore
{
	public class CleaningTutorialDataStore : ICleaningTutorialDataStore
	{
		private const string PREF_PREFIX = "Evreto_";
		private const string PREF_NAME = "Evreto_WatchedCleaningTutorial";

		private const int UNWATCHED = 0;    // 未視聴
		private const int WATCHED   = 1;    // 視聴済み

		public class Factory : DefaultDataStoreFactory<CleaningTutorialDataStore>
		{
			protected override void Initialize(CleaningTutorialDataStore instance)
			{
				base.Initialize(instance);
			}
		}

		/// <summary>
		/// A missing key reads as 0, so a first run reports unwatched. Any stored value other than
		/// 1 also counts as unwatched.
		/// </summary>
		public ICleaningTutorialEntity Load()
		{
			return new CleaningTutorialEntity()
			{
				Watched = PlayerPrefs.GetInt(key: PREF_NAME, defaultValue: UNWATCHED) == WATCHED
			};
		}

        public void Save(ICleaningTutorialEntity entity)
		{
			PlayerPrefs.SetInt(PREF_NAME, entity.Watched ? WATCHED : UNWATCHED);
		}
	}
}

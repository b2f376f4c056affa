/*
 * Keeps the handling tutorial's watched flag in PlayerPrefs as 1 or 0. Load wraps it in a new
 * entity and Save writes it back.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;
using UnityEngine;

namespace Data.DataStore
{
	public class HandlingTutorialDataStore
		: IHandlingTutorialDataSore
	{
		public class Factory : DefaultDataStoreFactory<HandlingTutorialDataStore>{ }

		private const string PREF_PREFIX = "Evreto_";
		private const string PREF_NAME = "Evreto_WatchedHandlingTutorial";

		private const int UNWATCHED = 0;	// 未視聴
		private const int WATCHED   = 1;	// 視聴済み

		/// <summary>
		/// A missing key falls back to 0, and only a stored 1 reads as watched.
		/// </summary>
		public IHandlingTutorialEntity Load()
		{
			return new HandlingTutorialEntity()
			{
				Watched = PlayerPrefs.GetInt(key: PREF_NAME, defaultValue: UNWATCHED) == WATCHED
			};
		}
        public void Save(IHandlingTutorialEntity entity)
		{
			PlayerPrefs.SetInt(PREF_NAME, entity.Watched ? WATCHED : UNWATCHED);
		}
	}
}

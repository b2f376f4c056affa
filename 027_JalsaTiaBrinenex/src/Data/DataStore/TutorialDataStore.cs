/*
 * Stores whether the tutorial was watched as one PlayerPrefs integer under its own key. Only a
 * stored 1 reads as watched; any other value, including the default 0 for a missing key, reads as
 * unwatched.
 */
using JalsaTia.Brinenex.Data.Entity;
using UnityEngine;

namespace Data.DataStore
{
  public class TutorialDataStore : ITutorialDataSore
  {
    private const string PREF_PREFIX = "Brinenex_";
    private const string PREF_NAME = PREF_PREFIX + "WatchedTutorial";
    private const int UNWATCHED = 0;
    private const int WATCHED = 1;

    public ITutorialEntity Load()
    {
      return new TutorialEntity
      {
        Watched = PlayerPrefs.GetInt( PREF_NAME, UNWATCHED ) == WATCHED
      };
    }

    public void Save( ITutorialEntity entity )
    {
      PlayerPrefs.SetInt( PREF_NAME, entity.Watched ? WATCHED : UNWATCHED );
    }


    public class Factory : CAFU.Core.Data.DataStore.DefaultDataStoreFactory<TutorialDataStore>
    {
    }
  }
}

/*
 * Stores whether the game tutorial was watched as one PlayerPrefs integer. Load treats only a
 * stored 1 as watched. Any other value, including the default 0 for a missing key, reads as
 * unwatched, so a fresh install starts with the tutorial unwatched.
 */
using JalsaTia.Brinenex.Data.Entity;
using UnityEngine;

namespace Data.DataStore
{
  public class GameTutorialDataStore : IGameTutorialDataSore
  {
    private const string PREF_PREFIX  = "Brinenex_";
    private const string PREF_NAME    = PREF_PREFIX + "WatchedGameTutorial";
    private const int    UNWATCHED    = 0;
    private const int    WATCHED      = 1;

    public IGameTutorialEntity Load()
    {
      return new GameTutorialEntity
             {
               Watched = PlayerPrefs.GetInt( PREF_NAME, UNWATCHED ) == WATCHED
             };
    }

    public void Save( IGameTutorialEntity entity )
    {
      PlayerPrefs.SetInt( PREF_NAME, entity.Watched ? WATCHED : UNWATCHED );
    }


    public class Factory : CAFU.Core.Data.DataStore.DefaultDataStoreFactory<GameTutorialDataStore>
    {
    }
  }
}

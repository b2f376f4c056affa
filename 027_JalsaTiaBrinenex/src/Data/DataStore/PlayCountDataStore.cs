/*
 * Reads and writes the play-count entity as JSON in a file whose path joins
 * Application.persistentDataPath to the relative Constants.PATH_PLAY_COUNT. Load returns a new
 * entity with its count at zero when no file exists yet. Save creates the parent folder before it
 * overwrites the whole file.
 */
using System.IO;
using CAFU.Core.Data.DataStore;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.DataStore
{
  public class PlayCountDataStore : IPlayCountDataStore
  {
    public IPlayCountEntity Load()
    {
      if( !File.Exists( CreatePath() ) )
      {
        return new PlayCountEntity();
      }

      return JsonUtility.FromJson<PlayCountEntity>( File.ReadAllText( CreatePath() ) );
    }

    public void Save( IPlayCountEntity entity )
    {
      // File.WriteAllText does not create folders, so the BRINENEX directory has to exist first.
      if( !Directory.Exists( Path.GetDirectoryName( CreatePath() ) ) )
      {
        Directory.CreateDirectory( Path.GetDirectoryName( CreatePath() ) );
      }

      File.WriteAllText( CreatePath(), JsonUtility.ToJson( entity ) );
    }


    /// <summary>
    /// The path is rebuilt from the platform data folder on every call.
    /// </summary>
    private static string CreatePath()
    {
      return Path.Combine( Application.persistentDataPath, Constants.PATH_PLAY_COUNT );
    }


    public class Factory : DefaultDataStoreFactory<PlayCountDataStore>
    {
    }
  }
}

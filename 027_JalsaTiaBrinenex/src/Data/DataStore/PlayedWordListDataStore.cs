/*
 * Keeps a set of played word keys in memory and mirrors it to a JSON file named after
 * ContextManager.CurrentProject.Name, inside a PlayedWord folder under persistentDataPath. The
 * Factory calls Initialize right after it creates an instance, which loads the file, so the entity
 * exists before Add, Remove or Exists run. Add and Remove each rewrite the whole file straight
 * away.
 */
using System.IO;
using System.Linq;
using CAFU.Core.Data.DataStore;
using UnityModule.ContextManagement;
using JalsaTia.Brinenex.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.DataStore
{
  public class PlayedWordListDataStore : IPlayedWordListDataStore
  {
    private const string BASE_DIRECTORY_NAME = "PlayedWord";
    private const string EXTENSION           = ".json";

    private PlayedWordListEntity PlayedWordListEntity { get; set; }


    public void Add( string key )
    {
      PlayedWordListEntity.List.Add( key );
      // Distinct removes the key just appended if it was already there, keeping first-seen order.
      // For example, adding "cat" to [cat, dog] gives [cat, dog].
      PlayedWordListEntity.List = PlayedWordListEntity.List.Distinct().ToList();

      Save();
    }
    public void Remove( string key )
    {
      PlayedWordListEntity.List.Remove( key );

      Save();
    }
    public bool Exists( string key )
    {
      return PlayedWordListEntity.List.Contains( key );
    }

    private void Initialize()
    {
      Load();
    }
    private void Load()
    {
      if( File.Exists( CreatePath() ) )
      {
        PlayedWordListEntity = JsonUtility.FromJson<PlayedWordListEntity>( File.ReadAllText( CreatePath() ) );
      }

      // Covers both a missing file and JSON that deserializes to null, so later calls find an
      // entity.
      if( PlayedWordListEntity == null )
      {
        PlayedWordListEntity = new PlayedWordListEntity();
      }
    }
    private void Save()
    {
      if( !Directory.Exists( Path.GetDirectoryName( CreatePath() ) ) )
      {
        Directory.CreateDirectory( Path.GetDirectoryName( CreatePath() ) );
      }

      File.WriteAllText( CreatePath(), JsonUtility.ToJson( PlayedWordListEntity ) );
    }
    private static string CreatePath()
    {
      return Path.Combine( Application.persistentDataPath, BASE_DIRECTORY_NAME, string.Format( "{0}{1}", ContextManager.CurrentProject.Name, EXTENSION ) );
    }


    public class Factory : DefaultDataStoreFactory<PlayedWordListDataStore>
    {
      protected override void Initialize( PlayedWordListDataStore instance )
      {
        base.Initialize( instance );

        instance.Initialize();
      }
    }
  }
}

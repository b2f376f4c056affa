/*
 * Binds the generic multi-music data store to MusicName keys and MusicEntity clips.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Data.DataStore
{
  public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
  {
  }
}

/*
 * Specializes the framework's multiple-music data store for MusicName keys and MusicEntity values.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
    {
    }
}

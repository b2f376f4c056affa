/*
 * Binds the generic multi-track music data store to MusicName keys and MusicEntity records, adding
 * nothing itself.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;

namespace JalsaTia.Soltadex.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
    {}
}

/*
 * Music data store keyed by MusicName and holding MusicEntity records; it only binds these two
 * type parameters.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreSingle<MusicName, MusicEntity>
    {
    }
}

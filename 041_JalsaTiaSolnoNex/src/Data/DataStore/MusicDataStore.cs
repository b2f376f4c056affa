/*
 * Music data store keyed by MusicName over MusicEntity assets; all behaviour comes from the
 * MusicDataStoreSingle base.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreSingle<MusicName, MusicEntity>
    {
    }
}

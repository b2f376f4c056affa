/*
 * Binds the shared single-track music data store to this app's music names and music entities.
 */
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Data.DataStore
{
    public class MusicDataStore
        : CAFU.Music.Data.DataStore.MusicDataStoreSingle<MusicName, MusicEntity>
    {
        
    }
}

/*
 * Declares the music store keyed by MusicName with MusicEntity records, on the library's
 * multiple-entry base.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;

namespace JalsaTia.Dalrevel.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity> { }
}

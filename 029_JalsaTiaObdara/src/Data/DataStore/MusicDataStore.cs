/*
 * Music data store holding several MusicEntity records looked up by MusicName.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;

namespace JalsaTia.Obdara.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
    {
    }
}

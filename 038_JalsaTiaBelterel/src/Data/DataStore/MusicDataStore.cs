/*
 * Binds the generic single music data store to this pavilion's MusicName keys and MusicEntity
 * records.
 */
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Music.Data.DataStore;

namespace JalsaTia.Belterel.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreSingle<MusicName, MusicEntity> {}
}

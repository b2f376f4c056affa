/*
 * Gives the generic CAFU multiple-track music data store this game's MusicName keys and
 * MusicEntity type, and adds no members of its own.
 */
using CAFU.Music.Data.DataStore;
using CAFU.Music.Data.Entity;
using JalsaTia.Torvivan.Data.Entity;
using MusicName = JalsaTia.Torvivan.Domain.Enumerates.MusicName;

namespace JalsaTia.Torvivan.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
    {
    }
}

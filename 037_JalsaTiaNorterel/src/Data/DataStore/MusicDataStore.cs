/*
 * Concrete MusicDataStoreMultiple over the MusicName enum and this project's MusicEntity; it
 * declares no members.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Music.Data.DataStore;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
    {
    }
}

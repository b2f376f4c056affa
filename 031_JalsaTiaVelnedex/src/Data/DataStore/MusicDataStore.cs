/*
 * Closes the multiple-music data store over MusicName keys and MusicEntity records, adding no
 * members.
 */
using UnityEngine;

using CAFU.Music.Data.DataStore;
using CAFU.Music.Data.Entity;

using JalsaTia.Velnedex.Data.Entity;
using JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Data.DataStore
{
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
    {
    }

}

/*
 * Music data store that uses MusicName values as keys and holds MusicEntity data.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;

namespace JalsaTia.Solbevio.Data.DataStore
{
	public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
	{
		public MusicDataStore()
		{
		}
	}
}

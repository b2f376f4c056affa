/*
 * Music data store keyed by MusicName and holding MusicEntity assets, all behaviour inherited.
 */
using CAFU.Music.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore
{
	public class MusicDataStore : MusicDataStoreSingle<MusicName, MusicEntity>
	{
	}
}

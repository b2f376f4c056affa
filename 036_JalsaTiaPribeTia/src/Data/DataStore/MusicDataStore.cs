/*
 * Binds the music name enum and music entity to the music library's single-track data store.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;

namespace JalsaTia.PribeTia.Data.DataStore
{
	public class MusicDataStore : CAFU.Music.Data.DataStore.MusicDataStoreSingle<MusicName, MusicEntity>
	{
		/// <summary>コンストラクタ</summary>
		public MusicDataStore()
		{

		}
	}
}

/*
 * Ties the CAFU multi-track music store to this game's MusicName keys and MusicEntity clips. It
 * adds no behaviour of its own.
 */
using CAFU.Music.Data.DataStore;
using CAFU.Music.Extension;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore
{
	/// <summary>
	/// 音楽を提供するためのデータストアクラス
	/// </summary>
	public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>
	{
		public MusicDataStore() : base()
		{
		}
	}
}

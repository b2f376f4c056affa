/*
 * Asset that ties an AudioClip to its MusicName key. MusicDataStore serves these entities by that
 * key through its MusicDataStoreSingle base.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
	[Serializable]
	public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
	{
		[SerializeField]
		private AudioClip audioClip = default;
		public AudioClip AudioClip => audioClip;

		[SerializeField]
		private MusicName key = default;
		public MusicName Key => key;
	}
}

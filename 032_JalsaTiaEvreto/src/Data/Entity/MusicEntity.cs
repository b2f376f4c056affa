/*
 * One music asset: a MusicName key and its AudioClip, both set in the Inspector and exposed
 * read-only. MusicDataStore uses this type as its entry, keyed by MusicName.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
	/// <summary>
	/// 音楽リストを管理するScriptableObjectエンティティのクラス
	/// </summary>
	[Serializable]
	public class MusicEntity :
		ScriptableObjectGenericEntity,
		IMusicEntity<MusicName>
	{
		[SerializeField]
		MusicName key;

		[SerializeField]
		AudioClip audioClip;

		public MusicName Key
		{
			get { return this.key; }
		}

		public AudioClip AudioClip
		{
			get { return this.audioClip; }
		}
	}
}

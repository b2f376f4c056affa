/*
 * Serialized music record that supplies the Key and AudioClip required by IMusicEntity<MusicName>.
 * Both values are set in the inspector and read-only in code.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;
using JalsaTia.PribeTia.Application.Enumerate;
using CAFU.Music.Data.Entity;

namespace JalsaTia.PribeTia.Data.Entity
{
	[System.Serializable]
	public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
	{
		/// <summary>オーディオクリップ</summary>
		[SerializeField]
		private AudioClip audioClip;
		/// <summary>キー</summary>
		[SerializeField]
		private MusicName key;

		/// <summary>オーディオクリップ</summary>
		public AudioClip AudioClip => audioClip;
		/// <summary>キー</summary>
		public MusicName Key => key;
	}
}

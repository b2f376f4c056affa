/*
 * Pairs a score with a voice clip in serialized entries held by a ScriptableObject list. The
 * inspector-set values are exposed read-only.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.PribeTia.Data.Entity
{
	public class ExciteVoiceMapEntityList : ScriptableObjectGenericEntityList<ExciteVoiceMapEntity>
	{
	}
	[System.Serializable]
	public class ExciteVoiceMapEntity : GenericEntity
	{
		/// <summary>スコア</summary>
		[SerializeField]
		private int score;
		/// <summary>音声</summary>
		[SerializeField]
		private AudioClip voiceAudioClip;

		public int Score => score;
		public AudioClip VoiceAudioClip => voiceAudioClip;
	}
}

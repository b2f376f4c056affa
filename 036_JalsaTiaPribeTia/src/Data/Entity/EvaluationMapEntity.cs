/*
 * Defines serialized entries that map an evaluation type to a From–To level range, with a sound
 * effect and a voice clip for each entry. The entries are collected in a ScriptableObject list
 * asset and edited in the inspector.
 */
using System.Linq;
using CAFU.Generics.Data.Entity;
using UnityEngine;
using JalsaTia.PribeTia.Application.Enumerate;

namespace JalsaTia.PribeTia.Data.Entity
{
	public class EvaluationMapEntityList : ScriptableObjectGenericEntityList<EvaluationMapEntity>
	{
	}
	[System.Serializable]
	public class EvaluationMapEntity : GenericEntity
	{
		/// <summary>判定</summary>
		[SerializeField]
		private EvaluationType evaluation;
		/// <summary>レベルの始め</summary>
		[SerializeField]
		private int from;
		/// <summary>レベルの終わり</summary>
		[SerializeField]
		private int to;
		/// <summary>SE音声</summary>
		[SerializeField]
		private AudioClip seAudioClip;
		/// <summary>音声</summary>
		[SerializeField]
		private AudioClip voiceAudioClip;

		public EvaluationType Evaluation => evaluation;
		/// <summary>
		/// Nothing here checks that From is at most To, or that ranges from different entries do
		/// not overlap.
		/// </summary>
		public int From => from;
		public int To => to;
		public AudioClip SeAudioClip => seAudioClip;
		public AudioClip VoiceAudioClip => voiceAudioClip;
	}
}

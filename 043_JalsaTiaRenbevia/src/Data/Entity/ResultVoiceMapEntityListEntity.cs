/*
 * Asset list of voice clips, each tagged with integer From and To bounds. Nothing here checks that
 * From is at most To or that the bounds of different entries do not overlap.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
	public class ResultVoiceMapEntityListEntity : ScriptableObjectGenericEntityList<ResultVoiceMapEntity>
	{
	}
	
	[System.Serializable]
	public class ResultVoiceMapEntity : GenericEntity
	{
		[SerializeField]
		private Int32 from;
		public Int32 From => from;

		[SerializeField]
		private Int32 to;
		public Int32 To => to;
		
		[SerializeField]
		private AudioClip voiceAudioClip;
		public AudioClip VoiceAudioClip => voiceAudioClip;
	}
}

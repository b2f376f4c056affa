/*
 * Maps each UdonType to a struct holding an icon and an audio clip. UdonTranslator reads both
 * fields lazily through the pair's Value.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Data.Entity.Udon
{
	public class UdonTypeEntityList : ScriptableObjectGenericPairEntityList<UdonTypeEntity>
	{

	}
	[System.Serializable]
	public class UdonTypeEntity : GenericPairEntity<UdonType, UdonTypeEntity.Udontype>
	{
		[System.Serializable]
		public struct Udontype
		{
			/// <summary>うどんアイコン</summary>
			[SerializeField]
			private Sprite udonTypeIcon;
			[SerializeField]
			private AudioClip udonTypeClip;

			public Sprite UdonTypeIcon => udonTypeIcon;
			public AudioClip UdonTypeClip => udonTypeClip;
		}
	}
}

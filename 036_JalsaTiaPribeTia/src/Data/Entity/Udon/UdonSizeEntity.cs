/*
 * Maps each UdonSize to a struct holding an icon and a voice clip. UdonTranslator reads both
 * fields through Value on every model property access.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Data.Entity.Udon
{
	public class UdonSizeEntityList : ScriptableObjectGenericPairEntityList<UdonSizeEntity>
	{

	}
	[System.Serializable]
	public class UdonSizeEntity : GenericPairEntity<UdonSize, UdonSizeEntity.Udonsize>
	{
		[System.Serializable]
		public struct Udonsize
		{
			/// <summary>うどんアイコン</summary>
			[SerializeField]
			private Sprite udonSizeIcon;
			[SerializeField]
			private AudioClip udonSizeClip;

			public Sprite UdonSizeIcon => udonSizeIcon;
			public AudioClip UdonSizeClip => udonSizeClip;
		}
	}
}

/*
 * Maps each SideMenu key to a struct holding its menu sprite and maximum stock. SideMenuTranslator
 * reads both values lazily through Value.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Data.Entity.Udon
{
	public class SideMenuImageEntityList : ScriptableObjectGenericPairEntityList<SideMenuImageEntity>
	{

	}
	[System.Serializable]
	public class SideMenuImageEntity : GenericPairEntity<SideMenu, SideMenuImageEntity.SideMenuStruct>
	{
		[System.Serializable]
		public struct SideMenuStruct
		{
			/// <summary>お品書き画像</summary>
			[SerializeField]
			private Sprite sideMenuImage;
			/// <summary>
			/// Upper stock count for this side menu, set in the inspector. No range is enforced
			/// here.
			/// </summary>
			[SerializeField]
			private int maxStock;

			public Sprite SideMenuImage => sideMenuImage;
			public int MaxStock => maxStock;
		}
	}
}

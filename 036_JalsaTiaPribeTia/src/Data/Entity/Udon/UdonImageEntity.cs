/*
 * Pairs each UdonName key with its Sprite; the list asset holds these pairs.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Data.Entity.Udon
{
	public class UdonImageEntityList : ScriptableObjectGenericPairEntityList<UdonImageEntity>
	{

	}
	[System.Serializable]
	public class UdonImageEntity : GenericPairEntity<UdonName, Sprite>
	{
	}
}

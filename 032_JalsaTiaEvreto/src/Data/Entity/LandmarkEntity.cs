using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using static JalsaTia.Evreto.Application.Enumerate.TimelineName;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// フライト用ランドマークリストを管理するエンティティ
    /// </summary>
	public class LandmarkListEntity :
		ScriptableObjectGenericEntityList<LandmarkPairEntity>
	{
	}
	/// <summary>
	/// フライト用ランドマークペアを管理するエンティティ
	/// </summary>
	[Serializable]
	public class LandmarkPairEntity :
		GenericPairEntity<DestinationType, LandmarkEntity>
	{
	}

    /// <summary>
    /// フライト用ランドマーク情報を管理するエンティティ
    /// </summary>
    [Serializable]
    public class LandmarkEntity :
		GenericEntity<Application.Enumerate.TimelineName.Flight>
	{
	}
}

using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// カテゴリが毎回異なる荷物セットを管理するエンティティ
    /// </summary>
    public class CargoSetListEntity :
        ScriptableObjectGenericEntityList<CargoSetEntity>
    {
    }

    /// <summary>
    /// 1セットの荷物アバターを管理するエンティティ
    /// </summary>
    [Serializable]
    public class CargoSetEntity :
        GenericListEntity<LuggageSetEntity>
    {
    }

    /// <summary>
    /// アバターを管理するエンティティ
    /// </summary>
	[Serializable]
    public class LuggageSetEntity :
		GenericEntity<GameObject>
	{
	}
}

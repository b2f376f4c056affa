using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// 荷物のエンティティ一覧を管理するエンティティ
    /// </summary>
    public class BagStyleListEntity :
        ScriptableObjectGenericPairEntityList<BagStylePairEntity>
    {
    }

    /// <summary>
	/// Datastoreの一覧を管理するエンティティ
	/// </summary>
    [Serializable]
    public class BagStylePairEntity :
		GenericPairEntity<BagStyle, GameObject>
    {
    }
}

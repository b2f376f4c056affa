using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using System.Collections.Generic;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// 家族服色エンティティリスト
    /// </summary>
    public class FamilyClothColorListEntityList : ScriptableObjectGenericPairEntityList<FamilyClothColorListEntity>
    {
    }

    /// <summary>
    /// 家族服色エンティティリスト
    /// </summary>
    [Serializable]
    public class FamilyClothColorListEntity : GenericPairEntity<PersonType, List<FamilyClothColorEntity>>
    {
    }
}

using CAFU.Generics.Data.Entity;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// 家族服色エンティティ
    /// </summary>
    [Serializable]
    public class FamilyClothColorEntity : GenericEntity<Color>
    {
    }
}

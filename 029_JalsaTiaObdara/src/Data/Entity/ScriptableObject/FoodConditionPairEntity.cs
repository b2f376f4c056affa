/*
 * Serializable pair linking a special-bento FoodType to its count conditions.
 */
using System;
using CAFU.Generics.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class FoodConditionPairEntity : GenericPairEntity<FoodType, FoodConditionEntity>
    { }
}

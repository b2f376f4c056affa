/*
 * Serializable pair linking a special-bento FoodType to its grid and image layout data.
 */
using System;
using CAFU.Generics.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class FoodInformationPairEntity : GenericPairEntity<FoodType, FoodInformationEntity>
    { }
}

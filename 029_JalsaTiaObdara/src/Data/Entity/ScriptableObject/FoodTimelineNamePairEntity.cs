/*
 * Serializable pair linking a special-bento FoodType to the StackSpecialBento timeline name that
 * the static import of TimelineName brings in.
 */
using System;
using CAFU.Generics.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class FoodTimelineNamePairEntity : GenericPairEntity<FoodType, StackSpecialBento>
    { }
}

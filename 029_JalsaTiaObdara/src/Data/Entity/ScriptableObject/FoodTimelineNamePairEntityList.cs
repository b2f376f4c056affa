/*
 * ScriptableObject pair-list asset of food types and their timeline names.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class FoodTimelineNamePairEntityList : ScriptableObjectGenericPairEntityList<FoodTimelineNamePairEntity>
    { }
}

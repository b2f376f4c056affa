/*
 * ScriptableObject asset listing food-type count condition pairs.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class FoodConditionPairEntityList : ScriptableObjectGenericListEntity<FoodConditionPairEntity>
    { }
}

/*
 * ScriptableObject pair-list asset of food types and their layout data.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class FoodInformationPairEntityList : ScriptableObjectGenericPairEntityList<FoodInformationPairEntity>
    { }
}

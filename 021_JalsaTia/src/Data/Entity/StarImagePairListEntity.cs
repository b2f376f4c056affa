/*
 * List of StarImagePair entries that the gate use case reads to find each star's sprite.
 */
using CAFU.Generics.Data.Entity;

namespace Data.Entity
{
    public class StarImagePairListEntity : ScriptableObjectGenericPairEntityList<StarImagePair>
    {
    }
}

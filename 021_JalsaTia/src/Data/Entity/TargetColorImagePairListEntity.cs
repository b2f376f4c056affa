/*
 * List of target-image pairs that the gate use case reads to get the target star's sprite.
 */
using CAFU.Generics.Data.Entity;

namespace Data.Entity
{
    public class TargetColorImagePairListEntity : ScriptableObjectGenericPairEntityList<TargetColorImagePairEntity>
    {
    }
}

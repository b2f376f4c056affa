/*
 * ScriptableObject asset holding skewer records keyed by SkewerType.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Dalrevel.Data.Entity
{
    public class SkewerListEntity : ScriptableObjectGenericPairEntityList<SkewerPairEntity> { }
}

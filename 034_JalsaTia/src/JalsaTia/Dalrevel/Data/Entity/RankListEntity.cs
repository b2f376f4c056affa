/*
 * ScriptableObject asset holding rank records keyed by RankType.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Dalrevel.Data.Entity
{
    public class RankListEntity : ScriptableObjectGenericPairEntityList<RankPairEntity> { }
}

/*
 * One rank list entry: a RankType key paired with a RankEntity value.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class RankPairEntity : GenericPairEntity<RankType, RankEntity> { }
}

/*
 * One skewer list entry: a SkewerType key paired with a SkewerEntity value.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class SkewerPairEntity : GenericPairEntity<SkewerType, SkewerEntity> { }
}

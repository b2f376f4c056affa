/*
 * One digit list entry: an int key paired with a DigitEntity value.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class DigitPairEntity : GenericPairEntity<int, DigitEntity> { }
}

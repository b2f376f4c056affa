/*
 * Declares a serialized list asset of pairs, each mapping a NoodleBoilState key to a
 * NoodleBoilStateEntity that holds its sprite and voice.
 */
using System;
using UnityEngine;

using JalsaTia.Velnedex.Domain.Enumerates;

using CAFU.Generics.Data.Entity;

namespace JalsaTia.Velnedex.Data.Entity.ScriptableObject
{
    public class NoodleBoilStatePairEntityList : ScriptableObjectGenericPairEntityList<NoodleBoilStatePairEntity>
    {
    }

    [Serializable]
    public class NoodleBoilStatePairEntity : GenericPairEntity<NoodleBoilState, NoodleBoilStateEntity>
    {
    }
}

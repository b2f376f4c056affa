/*
 * Keys an EffectsButtonEntity by EffectType; the list class keeps these pairs in a
 * ScriptableObject asset.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class EffectsButtonPairEntityList : ScriptableObjectGenericPairEntityList<EffectsButtonPairEntity>
    {}

    [Serializable]
    public class EffectsButtonPairEntity : GenericPairEntity<EffectType, EffectsButtonEntity>
    {}
}

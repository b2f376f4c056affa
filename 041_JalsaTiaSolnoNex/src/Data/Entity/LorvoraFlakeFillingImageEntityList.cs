/*
 * Two-level lookup asset. The ScriptableObject list maps each FlakeType to a nested serializable
 * list, and that nested list maps each FillAmount to a Sprite.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class LorvoraFlakeFillingImageEntityList : ScriptableObjectGenericPairEntityList<FlakeTypeFillAmountImagePairPairEntity>
    {
    }

    [Serializable]
    public class FlakeTypeFillAmountImagePairPairEntity : GenericPairEntity<FlakeType, FillAmountImagePairEntityList>
    {
    }

    [Serializable]
    public class FillAmountImagePairEntityList : GenericPairEntityList<FillAmountImagePairEntity>
    {
    }

    /// <summary>
    /// Innermost pair type, one Sprite for one FillAmount within a flake type's list.
    /// </summary>
    [Serializable]
    public class FillAmountImagePairEntity : GenericPairEntity<FillAmount, Sprite>
    {
    }
}

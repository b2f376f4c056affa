/*
 * Serializable pair that maps one DosageType to the Sprite shown for it.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    [Serializable]
    public class DosageImageEntity : GenericPairEntity<DosageType, Sprite>
    {
    }
}

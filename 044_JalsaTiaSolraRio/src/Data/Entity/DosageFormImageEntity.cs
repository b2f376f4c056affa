/*
 * Serializable pair that maps one DosageFormType to the Sprite shown for it.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    [Serializable]
    public class DosageFormImageEntity : GenericPairEntity<DosageFormType, Sprite>
    {
    }
}

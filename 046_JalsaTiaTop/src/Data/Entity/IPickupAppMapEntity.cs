/*
 * A generic entity that pairs a RuntimePlatform with a pickup app entity, kept as a list of pairs.
 */
using System.Collections.Generic;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity
{
    public interface IPickupAppMapEntity : IGenericEntity
    {
        IList<IGenericPairEntity<RuntimePlatform, IPickupAppEntity>> List { get; }
    }
}

/*
 * A generic entity that pairs a RuntimePlatform with an IZennoVikAppsEntity, kept as a list of
 * pairs.
 */
using System.Collections.Generic;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity
{
    public interface IZennoVikAppsMapEntity : IGenericEntity
    {
        IList<IGenericPairEntity<RuntimePlatform, IZennoVikAppsEntity>> List { get; }
    }
}

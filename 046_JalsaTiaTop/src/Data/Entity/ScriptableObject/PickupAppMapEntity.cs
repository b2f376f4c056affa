/*
 * Maps each runtime platform to a pickup app asset, using a serializable pair type so that the
 * list can be edited as serialized data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.ScriptableObject
{
    public class PickupAppMapEntity
        : ScriptableObjectGenericEntity, IPickupAppMapEntity
    {
        [Serializable]
        public class Pair : GenericPairEntity<RuntimePlatform, IPickupAppEntity, RuntimePlatform, PickupAppEntity> { }

        [SerializeField] private List<Pair> list;

        public IList<IGenericPairEntity<RuntimePlatform, IPickupAppEntity>> List
        {
            get => list.Cast<IGenericPairEntity<RuntimePlatform, IPickupAppEntity>>().ToList();
            // The setter replaces the stored list and throws if any element is not this nested
            // Pair type; the getter always returns a new list.
            set => list = value.Cast<Pair>().ToList();
        }
    }
}

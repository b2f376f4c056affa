/*
 * Maps runtime platforms to app-list assets in the same way as the pickup map, but its Pair type
 * is private, so outside code cannot build entries; the setter only accepts elements that are
 * already this Pair type, such as ones taken from the getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.ScriptableObject
{
    public class ZennoVikAppsMapEntity
        : ScriptableObjectGenericEntity, IZennoVikAppsMapEntity
    {
        [Serializable]
        private class Pair : GenericPairEntity<RuntimePlatform, IZennoVikAppsEntity, RuntimePlatform, ZennoVikAppsEntity> { }

        [SerializeField] private List<Pair> list;

        public IList<IGenericPairEntity<RuntimePlatform, IZennoVikAppsEntity>> List
        {
            get => list.Cast<IGenericPairEntity<RuntimePlatform, IZennoVikAppsEntity>>().ToList();
            set => list = value.Cast<Pair>().ToList();
        }
    }
}

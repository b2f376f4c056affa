/*
 * Serialized list of app entities exposed as IAppEntity; each getter call builds a new list, and
 * the setter casts every element back to AppEntity, throwing on any other type.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.ScriptableObject
{
    [System.Serializable]
    public class ZennoVikAppsEntity : ScriptableObjectGenericEntity, IZennoVikAppsEntity
    {
        [SerializeField] private List<AppEntity> list;
        public IList<IAppEntity> List
        {
            get => list.Cast<IAppEntity>().ToList();
            set => list = value.Cast<AppEntity>().ToList();
        }
    }
}

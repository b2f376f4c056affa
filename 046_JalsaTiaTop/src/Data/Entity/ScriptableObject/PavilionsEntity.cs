/*
 * Stores pavilion assets in a serialized list; the getter builds a new list on each call, so
 * editing it changes nothing stored, and the setter throws if any element is not this asset type.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.ScriptableObject
{
    [System.Serializable]
    public class PavilionsEntity : ScriptableObjectGenericEntity, IPavilionsEntity
    {
        [SerializeField] private List<PavilionEntity> list;
        
        public IList<IPavilionEntity> List
        {
            get => list.Cast<IPavilionEntity>().ToList();
            set => list = value.Cast<PavilionEntity>().ToList();
        }
    }
}

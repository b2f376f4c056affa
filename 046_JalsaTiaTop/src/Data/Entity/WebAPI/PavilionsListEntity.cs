/*
 * Top-level web API response: after deserialization, the non-empty list of pavilion groups,
 * regular or pickup, becomes List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.WebAPI
{
    [System.Serializable]
    public class PavilionsListEntity : IPavilionsListEntity, ISerializationCallbackReceiver
    {
        [SerializeField] List<PavilionsEntity> pavilion_menu_groups;
        [SerializeField] List<PavilionsEntity> pickup_pavilion_menu_groups;

        public IList<IPavilionsEntity> List { get; set; }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            // The pickup groups are assigned second, so they win when both lists are filled; if
            // neither has entries, List is left as it was, which is null on a fresh object.
            if ((pavilion_menu_groups != null) && pavilion_menu_groups.Any())
            {
                List = pavilion_menu_groups.Cast<IPavilionsEntity>().ToList();
            }

            if ((pickup_pavilion_menu_groups != null) && pickup_pavilion_menu_groups.Any())
            {
                List = pickup_pavilion_menu_groups.Cast<IPavilionsEntity>().ToList();
            }
        }
    }
}

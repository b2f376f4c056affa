/*
 * A group of pavilion entries from the web API; after Unity deserializes it, whichever menu list
 * arrived filled is copied into List.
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
    public class PavilionsEntity : IPavilionsEntity, ISerializationCallbackReceiver
    {
        [SerializeField] private List<PavilionEntity> pavilion_menus;
        [SerializeField] private List<PavilionEntity> pickup_pavilion_menus;

        public IList<IPavilionEntity> List { get; set; }

        [SerializeField] private string enabled_at;

        /// <summary>
        /// DateTime.Parse throws when enabled_at is null or is not a date string it can parse.
        /// </summary>
        public DateTime EnabledAt =>
            DateTime.Parse(enabled_at);

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            // Each non-empty source overwrites List, so if both are filled the pickup list is the
            // one kept; if both are null or empty, List keeps its earlier value.
            if ((pavilion_menus != null) && pavilion_menus.Any())
            {
                List = pavilion_menus.Cast<IPavilionEntity>().ToList();
            }

            if ((pickup_pavilion_menus != null) && pickup_pavilion_menus.Any())
            {
                List = pickup_pavilion_menus.Cast<IPavilionEntity>().ToList();
            }
        }
    }
}

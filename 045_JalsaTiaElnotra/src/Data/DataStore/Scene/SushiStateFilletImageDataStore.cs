/*
 * Returns the fillet-state sprite for a SushiType from a serialized SushiStateFilletImages asset
 * held by a scene component. The static Instance looks up that component in the loaded scene on
 * first use and keeps it. Until a matching component exists, each access searches again. Each
 * lookup scans the asset's list for the matching type.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class SushiStateFilletImageDataStore : ObservableLifecycleMonoBehaviour, ISushiStateFilletImageDataStore
    {
        static SushiStateFilletImageDataStore instance;

        [SerializeField]
        SushiStateFilletImages sushiStateFilletImages = null;

        //================================================================================
        // Property
        //================================================================================
        public static SushiStateFilletImageDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    // The scene search returns null if no active component of this type exists, so
                    // caching only takes effect once one is found.
                    instance = GameObject.FindObjectOfType<SushiStateFilletImageDataStore>();
                }
                return instance;
            }
        }

        Entity.ISushiStateFilletImageEntity SushiStateFilletImageEntity
        {
            get
            {
                return sushiStateFilletImages.SushiStateFilletImageEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public Sprite GetSushiStateFilletImage(SushiType sushiType)
        {
            // Linear search: the first entry with a matching SushiType wins, and later duplicates
            // are ignored.
            return SushiStateFilletImageEntity.SushiStateFilletImageList.Find(x => x.SushiType == sushiType).Image;
        }
    }
}

/*
 * Returns the raw-state sprite for a SushiType from a serialized SushiStateRawImages asset held by
 * a scene component. The static Instance finds that component in the loaded scene on first use and
 * caches it. While none exists, each access searches again. Each lookup scans the asset's list for
 * the matching type.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class SushiStateRawImageDataStore : ObservableLifecycleMonoBehaviour, ISushiStateRawImageDataStore
    {
        static SushiStateRawImageDataStore instance;

        [SerializeField]
        SushiStateRawImages sushiStateRawImages = null;

        //================================================================================
        // Property
        //================================================================================
        public static SushiStateRawImageDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    // The scene search yields null if no active component of this type exists, and
                    // null is never cached.
                    instance = GameObject.FindObjectOfType<SushiStateRawImageDataStore>();
                }
                return instance;
            }
        }

        Entity.ISushiStateRawImageEntity SushiStateRawImageEntity
        {
            get
            {
                return sushiStateRawImages.SushiStateRawImageEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public Sprite GetSushiStateRawImage(SushiType sushiType)
        {
            // Linear search: the first entry with a matching SushiType supplies the sprite, and
            // later duplicates are ignored.
            return SushiStateRawImageEntity.SushiStateRawImageList.Find(x => x.SushiType == sushiType).Image;
        }
    }
}

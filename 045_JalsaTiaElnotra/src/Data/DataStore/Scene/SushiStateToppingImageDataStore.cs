/*
 * Returns the topping-state sprite for a SushiType from a serialized SushiStateToppingImages asset
 * held by a scene component. The static Instance locates that component in the loaded scene on
 * first use and caches it. While none exists, every access searches again. Each lookup scans the
 * asset's list for the matching type.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class SushiStateToppingImageDataStore : ObservableLifecycleMonoBehaviour, ISushiStateToppingImageDataStore
    {
        static SushiStateToppingImageDataStore instance;

        [SerializeField]
        SushiStateToppingImages sushiStateToppingImages = null;

        //================================================================================
        // Property
        //================================================================================
        public static SushiStateToppingImageDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    // FindObjectOfType gives null if no active component of this type is present,
                    // so the lookup repeats on later accesses.
                    instance = GameObject.FindObjectOfType<SushiStateToppingImageDataStore>();
                }
                return instance;
            }
        }

        Entity.ISushiStateToppingImageEntity SushiStateToppingImageEntity
        {
            get
            {
                return sushiStateToppingImages.SushiStateToppingImageEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public Sprite GetSushiStateToppingImage(SushiType sushiType)
        {
            // Linear search: the first entry with a matching SushiType supplies the sprite, and
            // any later duplicates are never read.
            return SushiStateToppingImageEntity.SushiStateToppingImageList.Find(x => x.SushiType == sushiType).Image;
        }
    }
}

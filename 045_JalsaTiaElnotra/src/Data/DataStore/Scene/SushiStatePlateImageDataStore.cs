/*
 * Returns the plate-state sprite for a SushiType from a serialized SushiStatePlateImages asset
 * held by a scene component. The static Instance finds that component in the loaded scene on first
 * use and keeps it. If none is present, each access searches again. Lookups scan the asset's list
 * for the matching type.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class SushiStatePlateImageDataStore : ObservableLifecycleMonoBehaviour, ISushiStatePlateImageDataStore
    {
        static SushiStatePlateImageDataStore instance;

        /// <summary>
        /// Holds the SushiStatePlateImages asset that the plate image lookups read, despite the
        /// field's name.
        /// </summary>
        [SerializeField]
        SushiStatePlateImages sushiStateRawImages = null;

        //================================================================================
        // Property
        //================================================================================
        public static SushiStatePlateImageDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = GameObject.FindObjectOfType<SushiStatePlateImageDataStore>();
                }
                return instance;
            }
        }

        Entity.ISushiStatePlateImageEntity SushiStatePlateImageEntity
        {
            get
            {
                return sushiStateRawImages.SushiStatePlateImageEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public Sprite GetSushiStatePlateImage(SushiType sushiType)
        {
            // Linear search: the first entry with a matching SushiType supplies the sprite, and
            // later duplicates are ignored.
            return SushiStatePlateImageEntity.SushiStatePlateImageList.Find(x => x.SushiType == sushiType).Image;
        }
    }
}

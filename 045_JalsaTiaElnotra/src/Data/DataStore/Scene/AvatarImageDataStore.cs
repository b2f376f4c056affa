/*
 * Serves avatar part sprites from a serialized AvatarImages asset that is assigned on a scene
 * component. Instance searches the loaded scene for that component on first use and caches it, so
 * the component must exist before anything asks for it. Body sprites come straight from one list.
 * Clothes, head and face first pick the entry whose AvatarType matches and then pass that entry's
 * inner list to GetRandom.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using Jalsatia.Elnotra.UnityModule;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class AvatarImageDataStore : ObservableLifecycleMonoBehaviour, IAvatarImageDataStore
    {
        static AvatarImageDataStore instance;

        [SerializeField]
        AvatarImages avatarImages = null;

        //================================================================================
        // Property
        //================================================================================
        public static AvatarImageDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    // FindObjectOfType yields null when no such component is active. In that case
                    // the cache stays empty and the search runs again on the next access.
                    instance = GameObject.FindObjectOfType<AvatarImageDataStore>();
                }
                return instance;
            }
        }

        Entity.IAvatarImageEntity AvatarImageEntity
        {
            get
            {
                return avatarImages.AvatarImageEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public Sprite GetBodyImage()
        {
            return AvatarImageEntity.BodyImageList.GetRandom();
        }

        public Sprite GetClothesImage(AvatarType avatarType)
        {
            // Each requested AvatarType needs an entry in the list. Otherwise List.Find on these
            // structs returns a default entry whose inner list is null.
            return AvatarImageEntity.ClothesImageList.Find(x => x.AvatarType == avatarType).ClothesImageList.GetRandom();
        }

        public Entity.AvatarImageEntity.HeadImage GetHeadImage(AvatarType avatarType)
        {
            return AvatarImageEntity.HeadImageList.Find(x => x.AvatarType == avatarType).HeadImageList.GetRandom();
        }

        public Entity.AvatarImageEntity.FaceImage GetFaceImage(AvatarType avatarType)
        {
            return AvatarImageEntity.FaceImageList.Find(x => x.AvatarType == avatarType).FaceImageList.GetRandom();
        }
    }
}

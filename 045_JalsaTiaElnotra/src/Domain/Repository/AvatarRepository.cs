/*
 * Builds avatar entities by pulling body, clothes, head and face images from a scene image data
 * store, and attaches a hair color to each one. The factory's Initialize must run before any call,
 * because it sets the data store and builds the hair color list. The hair color list is a shuffle
 * of every AvatarHairColorType value, made once per initialized instance. Each GetAvatarEntity
 * call then draws the next color from that list.
 */
using CAFU.Core.Domain.Repository;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Data.DataStore;
using JalsaTia.Elnotra.Data.DataStore.Scene;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using Jalsatia.Elnotra.UnityModule;
using System.Collections.Generic;
using System.Linq;

namespace JalsaTia.Elnotra.Domain.Repository
{
    public class AvatarRepository : IRepository
    {
        public class Factory : DefaultRepositoryFactory<AvatarRepository>
        {
            protected override void Initialize([NotNull] AvatarRepository instance)
            {
                base.Initialize(instance);

                // DataStore取得
                instance.AvatarImageDataStore = DataStoreFactory.Create();

                // List
                instance.AvatarHairColorTypeList = new LinkedList<AvatarHairColorType>(CollectionExtension.Shuffle(
                        System.Enum.GetValues(typeof(AvatarHairColorType))
                            .Cast<AvatarHairColorType>()
                            .ToList()
                        ));
            }
        }

        /// <summary>
        /// The images depend on avatarType, except the body image, which takes no argument. The
        /// hair color comes from the shared list through Shift, so successive calls do not repeat
        /// the same draw.
        /// </summary>
        public IAvatarEntity GetAvatarEntity(AvatarType avatarType)
        {
            return new AvatarEntity(
                    bodyImage: AvatarImageDataStore.GetBodyImage()
                  , clothesImage: AvatarImageDataStore.GetClothesImage(avatarType)
                  , headImage: AvatarImageDataStore.GetHeadImage(avatarType)
                  , hairColorType: AvatarHairColorTypeList.Shift()
                  , faceImage: AvatarImageDataStore.GetFaceImage(avatarType)
            );
        }

        [NotNull]
        private IAvatarImageDataStore AvatarImageDataStore { get; set; }

        /// <summary>
        /// Filled in Initialize as a LinkedList built from a shuffled copy of all enum values. The
        /// order of colors handed out depends on that single shuffle.
        /// </summary>
        [NotNull]
        private LinkedList<AvatarHairColorType> AvatarHairColorTypeList { get; set; }

        /// <summary>
        /// Keeps the choice of concrete store in one place. It returns the static Instance of the
        /// scene avatar image store.
        /// </summary>
        private static class DataStoreFactory
        {
            [NotNull]
            [Pure]
            public static IAvatarImageDataStore Create()
            {
                return Data.DataStore.Scene.AvatarImageDataStore.Instance;
            }
        }
    }
}

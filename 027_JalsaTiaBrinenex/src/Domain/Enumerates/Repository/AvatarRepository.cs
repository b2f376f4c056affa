/*
 * Serves avatar sprites, hair colours and per-gender option lists from one avatar entity held in a
 * generic repository. The nested Factory must build the instance, because its Initialize is the
 * only shown place that sets that repository. Each getter fetches the entity anew through
 * GetEntity and then searches one of its key/value lists. Single lookups use LINQ First, so a key
 * with no entry throws InvalidOperationException. The enumerable getters hand back the entity's
 * own lists as they are.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Enumerates.Repository {
    public class AvatarRepository : IAvatarRepository {
        public class Factory : DefaultRepositoryFactory<AvatarRepository> {
            protected override void Initialize( AvatarRepository instance ) {
                base.Initialize( instance );

                // Runs after base.Initialize. Without this assignment AvatarGenericRepository
                // stays null and every getter below fails with a NullReferenceException.
                instance.AvatarGenericRepository = new GenericRepository<AvatarEntity>.Factory().Create();
            }
        }

        IGenericRepository<AvatarEntity> AvatarGenericRepository { get; set; }

        public Sprite GetClothSprite( ClothType clothType ) {
            // First returns the earliest pair whose key matches. If two pairs share a ClothType,
            // the later one is never reached.
            var pair = AvatarGenericRepository.GetEntity().ClothSpriteList.List.First( x => x.Key == clothType );
            return pair.Value;
        }

        public Sprite GetArmSprite( ClothType clothType ) {
            var pair = AvatarGenericRepository.GetEntity().ArmSpriteList.List.First( x => x.Key == clothType );
            return pair.Value;
        }

        public Sprite GetHairSprite( HairType hairType ) {
            var pair = AvatarGenericRepository.GetEntity().HairSpriteList.List.First( x => x.Key == hairType );
            return pair.Value;
        }

        public Sprite GetHairAccesorySprite( HairType hairType ) {
            var pair = AvatarGenericRepository.GetEntity().HairAccessorySpriteList.List.First( x => x.Key == hairType );
            return pair.Value;
        }

        public Sprite GetFaceSprite( FaceType faceType, EmotionType emotionType ) {
            // Two-level lookup: first find the pair for faceType, then search its inner list for
            // emotionType. For example, a face with entries for two emotions gives back the sprite
            // paired with the requested emotion, and a missing face or a missing emotion each
            // throws.
            var pair = AvatarGenericRepository.GetEntity().FaceEmotionTypeSpriteList.List
                .First( x => x.Key == faceType ).Value.List.First( x => x.Key == emotionType );
            return pair.Value;
        }

        /// <summary>
        /// Returns every skin-type pair without filtering. Callers pick the skin they need
        /// themselves.
        /// </summary>
        public IEnumerable<AvatarSkinTypeSpritePair> GetBodyPairs() {
            return AvatarGenericRepository.GetEntity().BodySpriteList.List;
        }

        public IEnumerable<AvatarSkinTypeSpritePair> GetHandPairs() {
            return AvatarGenericRepository.GetEntity().HandSpriteList.List;
        }

        public IEnumerable<AvatarHairColorPair> GetHairColorPairs() {
            return AvatarGenericRepository.GetEntity().HairColorList.List;
        }

        public IEnumerable<AvatarFaceTypeEmotionTypeSpritePairListPair> GetFaceMotionTypePairs() {
            return AvatarGenericRepository.GetEntity().FaceEmotionTypeSpriteList.List;
        }

        public IEnumerable<HairType> GetHairTypes( GenderType genderType ) {
            // Picks the list for the given gender and returns its inner list directly, so callers
            // see the entity's own collection.
            return AvatarGenericRepository.GetEntity().HairTypeList.List.First( x => x.Key == genderType ).Value.List;
        }

        public IEnumerable<ClothType> GetClothTypes( GenderType genderType ) {
            return AvatarGenericRepository.GetEntity().ClothTypeList.List.First( x => x.Key == genderType ).Value.List;
        }

        public IEnumerable<FaceType> GetFaceTypes( GenderType genderType ) {
            return AvatarGenericRepository.GetEntity().FaceTypeList.List.First( x => x.Key == genderType ).Value.List;
        }
    }
}

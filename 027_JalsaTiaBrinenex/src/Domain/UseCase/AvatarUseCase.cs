/*
 * Builds random avatar looks on request. An index pushed into ApplySubject runs makeOver, which
 * finds or creates the model for that index. It picks a random gender, then draws hair, cloth,
 * skin, hair color and face from AvatarRepository, and publishes the updated model through
 * MakeoverSubject. Models stay in AvatarModelList, so later requests for the same index reuse and
 * overwrite one instance.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using ExtraLinq;
using JalsaTia.Brinenex.Domain.Enumerates.Repository;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class AvatarUseCase : ISingletonUseCase
    {
        /// <summary>
        /// Holds one model per index, added the first time makeOver sees that index; nothing here
        /// removes entries.
        /// </summary>
        private List<IAvatarModel> AvatarModelList { get; set; }

        private AvatarRepository AvatarRepository { get; set; }

        public Subject<int> ApplySubject { get; set; }

        public Subject<IAvatarModel> MakeoverSubject { get; set; }

        private void makeOver(int avatarIndex)
        {
            var avatarMoodel = AvatarModelList.FirstOrDefault(x => x.Index == avatarIndex);

            if (avatarMoodel == null)
            {
                avatarMoodel = new DefaultModelFactory<AvatarModel>().Create();
                avatarMoodel.Index = avatarIndex;
                AvatarModelList.Add(avatarMoodel);
            }

            // Shuffle followed by FirstOrDefault picks one element at random. The gender picked
            // here filters the hair, cloth and face types, so all of them come from the same
            // gender.
            var genderType = System.Enum.GetValues(typeof(Enumerates.GenderType)).Cast<Enumerates.GenderType>().ToList()
                .Shuffle().FirstOrDefault();


            var hairType = AvatarRepository.GetHairTypes(genderType).Shuffle().FirstOrDefault();

            avatarMoodel.HairSprite = AvatarRepository.GetHairSprite(hairType);

            avatarMoodel.HairAccessorySprite = AvatarRepository.GetHairAccesorySprite(hairType);

            var clothType = AvatarRepository.GetClothTypes(genderType).Shuffle().FirstOrDefault();

            avatarMoodel.ClothBodySprite = AvatarRepository.GetClothSprite(clothType);

            avatarMoodel.ArmSprite = AvatarRepository.GetArmSprite(clothType);

            // Body and hand sprites come from separate pair lists that share a skin key. The hand
            // is looked up with the body's key so the two match, and First throws if the hand list
            // lacks that key.
            var skinTypePair = AvatarRepository.GetBodyPairs().Shuffle().FirstOrDefault();

            avatarMoodel.BodySprite = skinTypePair.Value;
            avatarMoodel.HandSprite =
                AvatarRepository.GetHandPairs().First(x => x.Key == skinTypePair.Key).Value;

            avatarMoodel.HairColor = AvatarRepository.GetHairColorPairs().Shuffle().FirstOrDefault().Value;

            var faceType = AvatarRepository.GetFaceTypes(genderType).Shuffle().FirstOrDefault();

            // The face's motion-to-sprite list is copied into a new dictionary. Duplicate keys in
            // that list would make ToDictionary throw.
            avatarMoodel.FaceSpriteMap = AvatarRepository.GetFaceMotionTypePairs()
                .First(x => x.Key == faceType).Value.List.ToDictionary(pair => pair.Key, pair => pair.Value);


            // The model is published only after every sprite and the color are set, so subscribers
            // see a complete look.
            MakeoverSubject.OnNext(avatarMoodel);
        }
        public class Factory : DefaultUseCaseFactory<AvatarUseCase>
        {
            protected override void Initialize(AvatarUseCase instance)
            {
                base.Initialize(instance);

                instance.AvatarRepository = new AvatarRepository.Factory().Create();

                instance.MakeoverSubject = new Subject<IAvatarModel>();

                instance.ApplySubject = new Subject<int>();
                // The list is created after this subscription, but both exist once Initialize
                // finishes, so any index sent afterwards finds the list.
                instance.ApplySubject.Subscribe(x => instance.makeOver(x));

                instance.AvatarModelList = new List<IAvatarModel>();
            }
        }
    }

}

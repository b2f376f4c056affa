/*
 * Holds one fixed avatar look, assembled from a single chosen sprite per part. The constructor
 * flattens a HeadImage and a FaceImage into separate properties next to body, clothes and hair
 * colour. Every property is get-only, so the look cannot change after construction.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class AvatarEntity : IAvatarEntity
    {
        public AvatarEntity(
             Sprite bodyImage,
            Sprite clothesImage,
            AvatarImageEntity.HeadImage headImage,
            AvatarHairColorType hairColorType,
            AvatarImageEntity.FaceImage faceImage)
        {
            BodyImage = bodyImage;
            ClothesImage = clothesImage;

            // HeadImage and FaceImage are structs, so their values are read field by field here.
            // HairAccessoryImage is stored whether or not HasHairAccessory is set.
            HairImage = headImage.HairImage;
            HairColorType = hairColorType;
            HasHairAccessory = headImage.HasHairAccessory;
            HairAccessoryImage = headImage.HairAccessoryImage;
            NormalFaceImage = faceImage.NormalFaceImage;
            EatingFaceImage = faceImage.EatingFaceImage;
            SmileFaceImage = faceImage.SmileFaceImage;
        }

        
        public Sprite BodyImage { get; }

        
        public Sprite ClothesImage { get; }

        
        public Sprite HairImage { get; }

        
        public AvatarHairColorType HairColorType { get; }

        
        public bool HasHairAccessory { get; }

        
        public Sprite HairAccessoryImage { get; }

        
        public Sprite NormalFaceImage { get; }

        
        public Sprite EatingFaceImage { get; }

        
        public Sprite SmileFaceImage { get; }
    }
}

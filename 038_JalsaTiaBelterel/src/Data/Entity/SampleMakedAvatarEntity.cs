/*
 * Describes ready-made sample avatars. Each entry names an avatar type, one choice per facial
 * cosmetic (cheeks, eyebrows, eyes and lips) and a list of placed stickers. Each sticker record
 * holds its StickersName, a sprite and a Vector3 position. SampleMakedAvatarEntityList keeps the
 * entries in a ScriptableObject asset.
 */
using System;
using System.Collections.Generic;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class SampleMakedAvatarEntityList : ScriptableObjectGenericEntityList<SampleMakedAvatarEntity>
    {}

    [Serializable]
    public class SampleMakedAvatarEntity : GenericEntity
    {
        [SerializeField]
        private AvatarType avatarType;
        [SerializeField]
        private CheeksName cheeksName;
        [SerializeField]
        private EyeblowsName eyeblowsName;
        [SerializeField]
        private EyesName eyesName;
        [SerializeField]
        private LipsName lipsName;
        /// <summary>
        /// Filled by Unity serialization and may be empty. StickersList returns this same List
        /// instance, so any change a caller makes to it alters the shared loaded data for every
        /// reader.
        /// </summary>
        [SerializeField]
        private List<SampleMakedAvatarStickersEntity> stickersList;

        public AvatarType AvatarType { get { return avatarType; } }
        public CheeksName CheeksName { get { return cheeksName; } }
        public EyeblowsName EyeblowsName { get { return eyeblowsName; } }
        public EyesName EyesName { get { return eyesName; } }
        public LipsName LipsName { get { return lipsName; } }
        public List<SampleMakedAvatarStickersEntity> StickersList { get { return stickersList; } }
    }

    [Serializable]
    public class SampleMakedAvatarStickersEntity : GenericEntity
    {
        [SerializeField]
        private StickersName stickersName;
        [SerializeField]
        private Sprite image;
        /// <summary>
        /// Vector3 is a struct, so Position hands out a copy, and the stored placement cannot be
        /// changed through it.
        /// </summary>
        [SerializeField]
        private Vector3 position;

        public StickersName StickersName { get { return stickersName; } }
        public Sprite Image { get { return image; } }
        public Vector3 Position { get { return position; } }
    }
}

/*
 * Describes a friend avatar by its type, heart count and two face sprites, and derives Available
 * once in the constructor.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Domain.UseCase.Cosmetics
{
    public class FriendModel : IFriendModel
    {
        public FriendModel(AvatarType avatarType, int heartCount, Sprite normalImage, Sprite smileImage)
        {
            AvatarType = avatarType;
            HeartCount = heartCount;
            // Available is true only when the count exactly equals
            // Constants.AVAILABLE_HEART_COUNT, and it is never recomputed because HeartCount is
            // read-only.
            Available = HeartCount == Constants.AVAILABLE_HEART_COUNT;
            NormalImage = normalImage;
            SmileImage = smileImage;
        }

        public AvatarType AvatarType { get; }

        public int HeartCount { get; }

        public bool Available { get; }

        public Sprite NormalImage { get; }

        public Sprite SmileImage { get; }
    }
}

/*
 * Describes a friend avatar with its avatar type, heart count, availability flag, and normal and
 * smiling sprites.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase.Cosmetics
{
    public interface IFriendModel : IModel
    {
        AvatarType AvatarType { get; }
        int HeartCount { get; }
        bool Available { get; }
        Sprite NormalImage { get; }
        Sprite SmileImage { get; }
    }
}

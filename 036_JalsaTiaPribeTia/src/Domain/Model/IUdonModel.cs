/*
 * Model contract describing one udon by name and image, with its type and its size each carrying
 * an icon sprite and an audio clip.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Domain.Model
{
    public interface IUdonModel : IModel
    {
        UdonName UdonName { get; }
        Sprite UdonImage { get; }
        UdonType UdonType { get; }
        Sprite UdonTypeIcon { get; }
        AudioClip UdonTypeClip { get; }
        UdonSize UdonSize { get; }
        Sprite UdonSizeIcon { get; }
        AudioClip UdonSizeClip { get; }
    }
}

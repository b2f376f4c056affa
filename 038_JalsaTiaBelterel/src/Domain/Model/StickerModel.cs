/*
 * Holds a sticker's name and sprite, which are fixed at construction, together with a position
 * that can be changed afterwards.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;

namespace JalsaTia.Belterel.Domain.Model
{
    public class StickerModel : IStickerModel
    {
        public StickerModel(StickersName name, Sprite image, Vector3 position)
        {
            Name = name;
            Image = image;
            Position = position;
        }

        public StickersName Name { get; }

        public Sprite Image { get; }

        /// <summary>
        /// Unlike Name and Image, this property has a setter, so the position can be updated after
        /// construction.
        /// </summary>
        public Vector3 Position { get; set; }
    }
}

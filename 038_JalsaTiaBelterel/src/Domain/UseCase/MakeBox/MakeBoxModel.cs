/*
 * Read-only holder for a make box item: its make type, its name typed as Enum so that it can come
 * from any of several name enums, and its icon and cosmetics sprites.
 */
using System;
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Domain.UseCase.MakeBox
{
    public class MakeBoxModel : IMakeBoxModel
    {
        public MakeBoxModel(MakeType makeType, Enum name, Sprite makeIconImage, Sprite cosmeticsImage)
        {
            MakeType = makeType;
            Name = name;
            MakeIconImage = makeIconImage;
            CosmeticsImage = cosmeticsImage;
        }

        public MakeType MakeType { get; }

        public Enum Name { get; }

        public Sprite MakeIconImage { get; }

        public Sprite CosmeticsImage { get; }
    }
}

/*
 * Abstract base for make-box entries, holding an icon sprite and a cosmetics sprite. Subclasses
 * such as MakeBoxCheeksEntity and MakeBoxStickersEntity return a fixed MakeType and add a name
 * enum. These entries are keyed by MakeType, whereas MakeEntity uses CosmeticsType.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.MakeBox
{
    [Serializable]
    public class MakeBoxEntityList : ScriptableObjectGenericEntityList<MakeBoxEntity>
    {}

    [Serializable]
    public abstract class MakeBoxEntity : IMakeBoxEntity
    {
        [SerializeField]
        private Sprite makeIconImage;
        [SerializeField]
        private Sprite cosmeticsImage;   

        public abstract MakeType MakeType { get; }
        public Sprite MakeIconImage { get { return makeIconImage; } }
        public Sprite CosmeticsImage { get { return cosmeticsImage; } }
    }
}

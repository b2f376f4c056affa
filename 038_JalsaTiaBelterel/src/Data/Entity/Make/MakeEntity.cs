/*
 * Abstract base for applied makeup. It holds the shared makeImage sprite, and subclasses such as
 * MakeCheeksEntity fix CosmeticsType and add their own name enum. MakeEntityList stores entries of
 * the base type in a ScriptableObject asset.
 */
using System;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Make
{
    [Serializable]
    public class MakeEntityList : ScriptableObjectGenericEntityList<MakeEntity>
    {}

    [Serializable]
    public abstract class MakeEntity : IMakeEntity
    {
        [SerializeField]
        private Sprite makeImage;

        public abstract CosmeticsType CosmeticsType { get; }
        public Sprite MakeImage { get { return makeImage; } }
    }
}

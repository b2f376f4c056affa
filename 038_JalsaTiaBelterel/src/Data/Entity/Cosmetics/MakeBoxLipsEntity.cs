/*
 * The lips make-box entry, returning MakeType.Lips and carrying a LipsName next to the sprites
 * held by MakeBoxEntity. Its list stores entries in a ScriptableObject asset, and MakeLipsEntity
 * uses the same LipsName enum.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity.MakeBox;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Cosmetics
{
    [Serializable]
    public class MakeBoxLipsEntityList : ScriptableObjectGenericEntityList<MakeBoxLipsEntity>
    {}
    
    [Serializable]
    public class MakeBoxLipsEntity : MakeBoxEntity
    {
        [SerializeField]
        private LipsName lipsName;

        public override MakeType MakeType { get { return MakeType.Lips; } }
        public LipsName LipsName { get { return lipsName; } }
    }
}

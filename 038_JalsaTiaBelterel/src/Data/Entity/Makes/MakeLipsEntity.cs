/*
 * Applied lip makeup: it reports CosmeticsType.Lips and adds a LipsName to the inherited
 * MakeImage. Its list stores the entries in a ScriptableObject asset.
 */
using System;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity.Make;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Makes
{
    [Serializable]
    public class MakeLipsEntityList : ScriptableObjectGenericEntityList<MakeLipsEntity>
    {}

    [Serializable]
    public class MakeLipsEntity : MakeEntity
    {
        [SerializeField]
        private LipsName lipsName;

        public override CosmeticsType CosmeticsType { get { return CosmeticsType.Lips; } }
        public LipsName LipsName { get { return lipsName; } }
    }
}

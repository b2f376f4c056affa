/*
 * Applied eyebrow makeup, reporting CosmeticsType.Eyeblows and storing an EyeblowsName alongside
 * the inherited MakeImage. The list keeps these entries in a ScriptableObject asset for lookup by
 * name.
 */
using System;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity.Make;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Makes
{
    [Serializable]
    public class MakeEyeblowsEntityList : ScriptableObjectGenericEntityList<MakeEyeblowsEntity>
    {}

    [Serializable]
    public class MakeEyeblowsEntity : MakeEntity
    {
        [SerializeField]
        private EyeblowsName eyeblowsName;

        public override CosmeticsType CosmeticsType { get { return CosmeticsType.Eyeblows; } }
        public EyeblowsName EyeblowsName { get { return eyeblowsName; } }
    }
}

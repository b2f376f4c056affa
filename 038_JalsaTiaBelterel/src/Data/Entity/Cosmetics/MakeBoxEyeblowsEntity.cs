/*
 * The eyebrows make-box entry: it reports MakeType.Eyeblows and adds an EyeblowsName beside the
 * inherited icon and cosmetics sprites. The same EyeblowsName enum appears on MakeEyeblowsEntity,
 * so the two entries can be matched by name.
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
    public class MakeBoxEyeblowsEntityList : ScriptableObjectGenericEntityList<MakeBoxEyeblowsEntity>
    {}

    [Serializable]
    public class MakeBoxEyeblowsEntity : MakeBoxEntity
    {
        [SerializeField]
        private EyeblowsName eyeblowsName;

        public override MakeType MakeType { get { return MakeType.Eyeblows; } }
        public EyeblowsName EyeblowsName { get { return eyeblowsName; } }
    }
}

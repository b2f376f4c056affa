/*
 * The eyes make-box entry: MakeType is fixed to Eyes and an EyesName is stored with the inherited
 * icon and cosmetics sprites. Entries live in a ScriptableObject-backed list; MakeEyesEntity
 * carries the same EyesName enum.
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
    public class MakeBoxEyesEntityList : ScriptableObjectGenericEntityList<MakeBoxEyesEntity>
    {}
    
    [Serializable]
    public class MakeBoxEyesEntity : MakeBoxEntity
    {
        [SerializeField]
        private EyesName eyesName;

        public override MakeType MakeType { get { return MakeType.Eyes; } }
        public EyesName EyesName { get { return eyesName; } }   
    }
}

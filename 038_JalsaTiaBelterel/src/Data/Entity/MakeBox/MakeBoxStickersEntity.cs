/*
 * The stickers make-box entry: it reports MakeType.Stickers and adds a StickersName.
 * StickersTypePairEntity maps that name to a StickersType, and SampleMakedAvatarStickersEntity
 * also carries it. Entries live in a ScriptableObject-based list.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.MakeBox
{
    [Serializable]
    public class MakeBoxStickersEntityList : ScriptableObjectGenericEntityList<MakeBoxStickersEntity>
    {}
    
    [Serializable]
    public class MakeBoxStickersEntity : MakeBoxEntity
    {
        [SerializeField]
        private StickersName stickersName;

        public override MakeType MakeType { get { return MakeType.Stickers; } }
        public StickersName StickersName { get { return stickersName; } }
    }
}
